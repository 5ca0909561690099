/*
 * Drives one enemy in a Unity scene. FixedUpdate runs a set of countdown timers that decide, on
 * each physics step, whether the enemy wanders, turns toward the Player, winds up an attack,
 * flees, backs off or lies knocked down. The attack kind is held in randomattack (0 to 3).
 * Reaching the right distance starts a wind-up, and when it expires one of Combo, Kiblast, Dash or
 * Especial sets further timers that FixedUpdate acts on; these end in Punchs or AttackPunch, which
 * roll a new kind. OnTriggerEnter lowers vida and resistencia from named hitting objects, and
 * FixedUpdate turns those values into knockdown, push-back and destruction.
 */
using UnityEngine;
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class A18Enemy : MonoBehaviour
{
	/// <summary>
	/// While false, the timer, movement and attack branches in FixedUpdate that test it are
	/// skipped, though knockdown and push-back still run.
	/// </summary>
	public bool control;

	public bool atacando;

	public int vida;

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

	public float kiblasttimer;

	public float kiblastcooldown;

	public GameObject kiblastObj;

	public float especialtimer;

	public float especialcooldown;

	public GameObject especialObj;

	public float movetoback;

	/// <summary>
	/// Index 0 sets the push-back for most hits (halved for KiBlastStun), and index 1 sets it for
	/// ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	/// <summary>
	/// Indexed by randomattack, so it needs at least four entries; each entry is the wind-up length
	/// for that attack kind.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// Latch set to 1 once a wind-up is armed, so the wind-up length is not copied again on each
	/// step while the enemy stays in range.
	/// </summary>
	public int wait;

	public float antecipationaction;

	public float antecipationactioncooldown;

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

	/// <summary>
	/// Chooses the behaviour: 0 combo, 1 kiblast, 2 dash, 3 especial. Integer Random.Range(0, 4)
	/// excludes 4, so only these four values occur.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// Each ray in FixedUpdate's fans is turned this much around world up from the previous one, so
	/// 11 rays sweep 0 to 50 degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle;

	public Vector3 InitialRotaion;

	public Vector3 poss;

	public Vector3 pointtomove;

	public float disttopoint;

	public float rot;

	public Vector3 posplayer;

	public float newdist;

	/// <summary>
	/// Punchs switches entries 0 to 3 on and off in turn, so the array needs four entries.
	/// </summary>
	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	public A18Enemy()
	{
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}

	/// <summary>
	/// Unity runs Start as a coroutine. It sets a random yaw, refills resistencia, rolls the first
	/// attack kind, and then holds control off for 2 seconds before the AI acts.
	/// </summary>
	public virtual IEnumerator Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		// The first wander target lies within 15 units of the Player on x and z, at the Player's
		// height.
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));
		// Layer -1 keeps the dash clip under the punch clip; FixedUpdate lifts it to 10 while
		// invuneravel runs.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
		yield break;
	}

	public virtual void FixedUpdate()
	{
		Vector3 forward;
		RaycastHit hit;
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// While invuneravel is positive, the hit and fall clips sit on high layers so they
		// override movement clips; at zero they drop back to 0.
		if (!(invuneravel <= 0))
		{
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		if (!(invuneravel > 0))
		{
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		// Height is pinned to -1.53 and the x and z rotation parts are cleared on each step,
		// keeping the enemy upright on the floor.
		Vector3 position = transform.position;
		position.y = -1.53f;
		transform.position = position;
		Quaternion rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		Quaternion rotation2 = transform.rotation;
		rotation2.x = 0;
		transform.rotation = rotation2;
		// forward restarts at targetray's heading on each step; both ray fans below rotate this
		// same copy.
		forward = targetray.forward;
		hit = default(RaycastHit);
		// Shown code never clears destroyed. Once it is set, control stays off and the enemy
		// drifts backward at movetobackforce.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		if (destroyed)
		{
			control = false;
			anim.CrossFade("HitImpact", 0.3f);
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		// Within 10 units of the wander point, a new one is drawn inside a radius-50 sphere around
		// the world origin and flattened to the Player's height.
		if (!(disttopoint >= 10))
		{
			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			if (Player != null)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			// resistencia must go below zero, not just reach it. Example: resistenciavalue 5 and
			// two ImpulsePunch hits give 1, then -3. That starts the stand-up timer, refills
			// resistencia and starts invuneravel.
			if (resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (!(recomporresisttimer <= 0))
			{
				// The lying clip is held only while the stand-up timer is between 1 and 3 seconds.
				if (!(recomporresisttimer <= 1) && !(recomporresisttimer >= 3))
				{
					anim.CrossFade("caido_001", 0.3f);
				}
				recomporresisttimer -= Time.deltaTime;
			}
			// This only becomes true after the stand-up delay has counted past zero. The enemy
			// then flees on a random heading toward a point 50 units ahead of it.
			if (!(recomporresisttimer >= 0))
			{
				int angle = UnityEngine.Random.Range(0, 360);
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.y = angle;
				transform.eulerAngles = eulerAngles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0f;
				poss = transform.position + transform.forward * 50;
			}
			// While invuneravel counts down, atacando is cleared on each step, and the stand-up
			// clip plays in its last second.
			if (!(invuneravel <= 0))
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (!(invuneravel >= 0))
			{
				invuneravel = 0f;
			}
			if (!(invuneravel <= 0) && !(invuneravel >= 1))
			{
				anim.CrossFade("levantar", 0.3f);
			}
			if (control)
			{
				// Every timer here follows one pattern: it counts down while positive and snaps to
				// exactly 0 once it passes below zero, because later tests compare with 0
				// directly.
				if (!(antecipationaction <= 0))
				{
					antecipationaction -= Time.deltaTime;
				}
				if (!(antecipationaction >= 0))
				{
					antecipationaction = 0f;
				}
				if (!(inattacktimer <= 0))
				{
					inattacktimer -= Time.deltaTime;
				}
				if (!(inattacktimer >= 0))
				{
					inattacktimer = 0f;
				}
				// Combo chase phase: the enemy moves forward and casts an 11-ray fan of length 1.
				// A hit starts Punchs, whose first line zeroes combotimer before it yields.
				if (invuneravel == 0 && !(combotimer <= 0))
				{
					combotimer -= Time.deltaTime;
					int comboHit = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					if (comboHit == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
						anim.CrossFade("dash_001", 0.3f);
					}
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, forward * 1, Color.yellow);
						if (comboHit == 0)
						{
							if (Physics.Raycast(targetray.position, forward, out hit, 1f, layermask))
							{
								anim.Stop("dash_001");
								StartCoroutine(Punchs());
								comboHit = 1;
							}
							forward = stepAngle * forward;
						}
					}
					// Closing within 2 units without a ray hit sets combotimer just below zero, so
					// the check below ends the phase on this same step.
					if (comboHit == 0 && !(newdist >= 2))
					{
						combotimer = -0.1f;
						comboHit = 1;
					}
				}
				// The phase finishes in Punchs whether it hit, closed in, or ran out of time.
				if (!(combotimer >= 0))
				{
					anim.Stop("dash_001");
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0f;
				}
				if (!(kiblasttimer <= 0))
				{
					kiblasttimer -= Time.deltaTime;
				}
				if (!(kiblasttimer >= 0))
				{
					atacando = false;
					kiblasttimer = 0f;
				}
				// Dash phase works like the combo phase, but it moves at dashspeed, shows
				// dasheffectobj, casts rays raydist long and finishes with AttackPunch.
				if (invuneravel == 0 && !(dashtimer <= 0))
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					anim.CrossFade("dash_001", 0.3f);
					int dashHit = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int j = 0; j < 11; j++)
					{
						Debug.DrawRay(targetray.position, forward * raydist, Color.green);
						if (dashHit == 0 && Physics.Raycast(targetray.position, forward, out hit, raydist, layermask))
						{
							anim.CrossFade("PowerPunch", 0.3f);
							StartCoroutine(AttackPunch());
							dashHit = 1;
						}
						forward = stepAngle * forward;
					}
					if (dashHit == 0 && !(newdist >= 2))
					{
						dashtimer = -0.1f;
						dashHit = 1;
					}
				}
				if (!(dashtimer >= 0))
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0f;
				}
				if (!(especialtimer <= 0))
				{
					especialtimer -= Time.deltaTime;
				}
				if (!(especialtimer >= 0))
				{
					atacando = false;
					especialtimer = 0f;
				}
				if (!(rodaraocolidirTime <= 0))
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (!(rodaraocolidirTime >= 0))
				{
					rodaraocolidirTime = 0f;
				}
				// While Berserker runs, invuneravel is forced to 0 on each step, and
				// OnTriggerEnter ignores stun, punch and kiblast hits.
				if (!(Berserker <= 0))
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0))
				{
					Berserker = 0f;
				}
				// The flee dashes forward while slowly turning toward poss, the point set when the
				// stand-up delay ends.
				if (!(scapetimer <= 0))
				{
					dasheffectobj.active = true;
					anim.CrossFade("dash_001", 0.3f);
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion scapeRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, scapeRotation, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (!(scapetimer >= 0))
				{
					dasheffectobj.active = false;
					scapetimer = 0f;
				}
				// Outside the square from -25 to 25 on x or z, any backward jump is cancelled so
				// it cannot carry the enemy farther out.
				if (!(transform.position.x <= 25))
				{
					jumpbacktimer = 0f;
				}
				if (!(transform.position.z <= 25))
				{
					jumpbacktimer = 0f;
				}
				if (!(transform.position.x >= -25))
				{
					jumpbacktimer = 0f;
				}
				if (!(transform.position.z >= -25))
				{
					jumpbacktimer = 0f;
				}
				if (!(jumpbacktimer <= 0))
				{
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (!(jumpbacktimer >= 0))
				{
					jumpbacktimer = 0f;
				}
				// slide moves the enemy forward at five times its remaining value, but only while
				// the combo or dash phase is idle.
				if (!(slide <= 0) && (combotimer == 0 || dashtimer == 0))
				{
					transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
					slide -= Time.deltaTime;
				}
				if (!(slide >= 0))
				{
					slide = 0f;
					atacando = false;
				}
			}
			// The latch is released once nothing is attacking and no wind-up is counting.
			if (!atacando && !(atacipationactiontime > 0) && wait > 0)
			{
				atacipationactiontime = 0f;
				wait = 0;
			}
			// Push-back set by OnTriggerEnter moves the enemy backward at movetobackforce and
			// stops the dash clip until it runs out.
			if (!(movetoback <= 0))
			{
				anim.Stop("dash_001");
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (!(movetoback >= 0))
			{
				movetoback = 0f;
			}
			// Kinds 0 and 1 head for the wander point while farther than distMin. Kinds 2 and 3 do
			// the same, but once inside distMin they instead roll whether to flee, jump back or
			// start Combo.
			if (control && antecipationaction == 0)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", 0.3f);
						Quaternion moveRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, moveRotation, rot * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						// Integer Range excludes the upper bound, so choice is 0, 1 or 2.
						int choice = UnityEngine.Random.Range(0, 3);
						Debug.Log(choice);
						if (choice == 0)
						{
							scapetimer = scapecooldown;
						}
						if (choice == 1)
						{
							jumpbacktimer = jumpbackcooldown;
						}
						if (choice == 2)
						{
							StartCoroutine(Combo());
							atacando = true;
						}
					}
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", 0.3f);
						Quaternion moveRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, moveRotation, rot * Time.deltaTime);
					}
				}
			}
			// Wind-up: kinds 0 and 1 arm inside distMin, and kinds 2 and 3 arm between 15 and 20
			// units. The timer then counts down while dashStop plays. Once it is below zero, the
			// coroutine for the current kind starts if that kind's timer is idle. Example: 0.5
			// with a 0.02 s step fires after about 26 steps.
			if (control && antecipationaction == 0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{
					if (randomattack == 0 || randomattack == 1)
					{
						if (!(dist >= distMin) && inattacktimer == 0)
						{
							if (wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					if (randomattack == 2 || randomattack == 3)
					{
						if (!(dist <= 15) && !(dist >= 20) && inattacktimer == 0)
						{
							if (wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					if (atacando && !(atacipationactiontime >= 0))
					{
						if (randomattack == 0 && combotimer == 0)
						{
							StartCoroutine(Combo());
						}
						if (randomattack == 1 && kiblasttimer == 0)
						{
							StartCoroutine(Kiblast());
						}
						if (randomattack == 2 && dashtimer == 0)
						{
							StartCoroutine(Dash());
						}
						if (randomattack == 3 && especialtimer == 0)
						{
							StartCoroutine(Especial());
						}
						atacipationactiontime = 0f;
					}
				}
				if (!(atacipationactiontime <= 0))
				{
					anim.CrossFade("dashStop", 0.3f);
					atacipationactiontime -= Time.deltaTime;
				}
			}
			if (!control)
			{
				return;
			}
			// The enemy turns toward the Player only when every action timer is idle: within
			// distMax for kinds 0 and 1, and within 20 units for kinds 2 and 3.
			if (randomattack == 0 || randomattack == 1)
			{
				if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
				{
					Quaternion nearRotation = default(Quaternion);
					if (Player != null)
					{
						nearRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					}
					transform.rotation = Quaternion.Slerp(myTransform.rotation, nearRotation, rotspeed * Time.deltaTime);
				}
			}
			if (randomattack == 2 || randomattack == 3)
			{
				if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20))
				{
					Quaternion farRotation = default(Quaternion);
					if (Player != null)
					{
						farRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					}
					transform.rotation = Quaternion.Slerp(myTransform.rotation, farRotation, rotspeed * Time.deltaTime);
				}
			}
			// This last turn toward the Player runs only while a wind-up is still counting and
			// atacando and the other timers are clear.
			if (atacando || invuneravel != 0 || rodaraocolidirTime != 0 || inattacktimer != 0 || atacipationactiontime <= 0)
			{
				return;
			}
			Quaternion aimRotation = default(Quaternion);
			if (Player != null)
			{
				aimRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
			}
			transform.rotation = Quaternion.Slerp(myTransform.rotation, aimRotation, rotspeed * Time.deltaTime);
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine, so the ImpulsePunch branch can pause. hits is local and
	/// starts at 0 on each call, so it only keeps one collider from being scored by more than one
	/// branch in a single call.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hits;
		hits = default(int);
		// Entering a DeadZone adds one to the stored InimigosMortos count and destroys this object
		// after 1 second.
		if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
		{
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			UnityEngine.Object.Destroy(gameObject, 1f);
		}
		// A Fire contact starts rodaraocolidirTime, which blocks the turns toward the Player, and
		// sets a yaw within 50 degrees either side of a computed heading.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		// KiBlastStun costs one resistencia and half the usual push-back but no vida. The clip
		// chosen depends on whether resistencia was already at or below zero.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			if (resistencia > 0)
			{
				anim.CrossFade("Hit", 0.3f);
			}
			if (resistencia <= 0)
			{
				anim.CrossFade("caidopreaction", 0.3f);
			}
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2;
		}
		if (invuneravel == 0)
		{
			// vida drops at once. resistencia loses 4 and the push-back starts only after control
			// has been off for one second.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				if (resistencia > 0)
				{
					anim.CrossFade("Hit_001", 0.3f);
				}
				if (resistencia <= 0)
				{
					anim.CrossFade("caidopreaction", 0.3f);
				}
				vida--;
				hits++;
				yield return new WaitForSeconds(1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				if (resistencia > 0)
				{
					anim.CrossFade("Hit", 0.3f);
				}
				if (resistencia <= 0)
				{
					anim.CrossFade("caidopreaction", 0.3f);
				}
				resistencia--;
				vida--;
				hits++;
				movetoback = movetobackcooldown[0];
			}
			// Unlike the other damage hits, this one is not blocked by Berserker or scapetimer. It
			// cancels every attack phase and the flee, ends Berserker, and uses the second
			// push-back value.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				dashtimer = 0f;
				combotimer = 0f;
				especialtimer = 0f;
				kiblasttimer = 0f;
				scapetimer = 0f;
				dasheffectobj.active = false;
				Berserker = 0f;
				atacando = false;
				if (resistencia > 0)
				{
					anim.CrossFade("HitImpact", 0.3f);
				}
				resistencia -= 4;
				vida--;
				hits++;
				movetoback = movetobackcooldown[1];
			}
		}
	}

	/// <summary>
	/// After one second this starts the combo chase phase, giving inattacktimer the same length so
	/// other actions wait.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		yield return new WaitForSeconds(1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
		yield break;
	}

	/// <summary>
	/// Throws four punches that alternate right and left clips at 5x speed, each showing its effect
	/// object for about 0.1 s with speedbody hidden. It then rolls a new attack kind, and after 0.5
	/// s clears atacando and wait. comboObj is spawned, parented to this enemy, only if control is
	/// on and invuneravel is 0.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0f;
		int randanim;
		randanim = default(int);
		if (control && invuneravel == 0)
		{
			GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int r = 0;
		while (r < 4)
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
			punchseffects[r].active = false;
			Debug.Log(randanim);
			r++;
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
		yield break;
	}

	/// <summary>
	/// Sets the anticipation hold and both timers, waits the full kiblastcooldown, then spawns
	/// kiblastObj at target only if control is on and invuneravel is 0.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		anim.CrossFade("Kiblast", 0.3f);
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
		{
			Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
		yield break;
	}

	/// <summary>
	/// Starts Berserker at once, spawns especialObj after 1 second if still able, then waits
	/// especialcooldown before rolling a new kind.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		Berserker = Berserkercooldown;
		anim.CrossFade("KiBlastAssult_001", 0.3f);
		anim["KiBlastAssult_001"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0)
		{
			Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(especialcooldown);
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
		yield break;
	}

	/// <summary>
	/// After a one-second delay this starts Berserker and the dash phase, with inattacktimer
	/// matching dashcooldown.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		yield break;
	}

	/// <summary>
	/// Ends the dash phase at once, spawns dashObj at target if still able, and after 0.5 s clears
	/// the attack state and rolls a new kind.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0f;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		if (control && invuneravel == 0)
		{
			Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0f;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		yield break;
	}

	/// <summary>
	/// Called on each physics step while vida is at or below zero; its body is empty.
	/// </summary>
	public virtual void MenosVida()
	{
	}

	public virtual void Main()
	{
	}
}
