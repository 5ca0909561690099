/*
 * Drives an enemy fighter as a state machine of countdown timers stepped in FixedUpdate. Each
 * timer counts down by Time.deltaTime while positive and is clamped to zero once negative, and
 * zero means idle. randomattack picks the current plan: plans 0 and 1 close in and start a combo
 * or ki blast, while plans 2 and 3 dodge when near and dash or fire a special from 15 to 20 units
 * away. Coroutines arm the timers, spawn attack prefabs at target, and then draw a new plan.
 * OnTriggerEnter applies hits by collider name.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class CauliflaEnemy : MonoBehaviour
{
	/// <summary>
	/// Gates roaming, turning and starting attacks in FixedUpdate. It is cleared on death and for
	/// one second after an ImpulsePunch hit.
	/// </summary>
	public bool control;

	public bool atacando;

	/// <summary>
	/// Hit points. At zero or below, FixedUpdate marks the enemy destroyed.
	/// </summary>
	public int vida;

	public Transform Player;

	public Transform myTransform;

	public Animation anim;

	/// <summary>
	/// Knockdown countdown in seconds. While it is above zero, the hit clips move to high animation
	/// layers, combo and dash steps are skipped, Impulse hits are ignored, and atacando is cleared.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Stagger meter, refilled from resistenciavalue. Hits lower it, and once it is below zero a
	/// knockdown starts.
	/// </summary>
	public int resistencia;

	public int resistenciavalue;

	/// <summary>
	/// Knockdown recovery countdown. The fall clip plays while it is between 1 and 3, and the flee
	/// is set up once it goes negative.
	/// </summary>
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
	/// Knockback durations by hit kind. Element 0 is used for punches and ki blasts (halved for a
	/// stun), and element 1 for the special, so the array needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	/// <summary>
	/// Wind-up time before each attack, indexed by randomattack, so the array needs at least four
	/// entries.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// Set to 1 while an attack wind-up is pending, so the wind-up time is armed only once. The
	/// attack coroutines and the idle check reset it to 0.
	/// </summary>
	public int wait;

	/// <summary>
	/// While above zero, blocks roaming and the start of a new attack.
	/// </summary>
	public float antecipationaction;

	public float antecipationactioncooldown;

	public float scapetimer;

	public float scapecooldown;

	public float jumpbacktimer;

	public float jumpbackcooldown;

	public float slide;

	public float slidecooldown;

	/// <summary>
	/// While above zero, holds invuneravel at zero and makes the enemy ignore stun, punch and ki
	/// blast hits.
	/// </summary>
	public float Berserker;

	public float Berserkercooldown;

	public bool destroyed;

	public GameObject destroyedObj;

	public float dist;

	public float distMax;

	public float distMin;

	/// <summary>
	/// Current plan, drawn with Random.Range(0, 4) as an int from 0 to 3: 0 is combo, 1 ki blast, 2
	/// dash and 3 special.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// A 5 degree turn about Y, used to fan out the attack probe rays.
	/// </summary>
	public Quaternion stepAngle;

	public Vector3 InitialRotaion;

	public Vector3 poss;

	/// <summary>
	/// Roaming target, replaced once the enemy comes within 10 units of it.
	/// </summary>
	public Vector3 pointtomove;

	public float disttopoint;

	public float rot;

	public Vector3 posplayer;

	public float newdist;

	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	public CauliflaEnemy()
	{
		stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
	}

	public virtual void Start()
	{
		// Start fails unless an object tagged Player exists.
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
		// The first roam target is a random point within 15 units of the player on X and Z, at the
		// player's height.
		pointtomove = new Vector3(Random.Range(Player.position.x - 15, Player.position.x + 15), Player.position.y, Random.Range(Player.position.z - 15, Player.position.z + 15));
		// dash_001 is put on a lower layer than PowerPunch, so the punch clip takes priority over
		// the running clip.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		// The defeat count is shared through PlayerPrefs. FixedUpdate rereads it each step, so
		// kills made by other enemies are included before this one adds its own.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
	}

	public virtual void FixedUpdate()
	{
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// While knocked down, the fall and hit clips are raised to layers 9 and 10 so they
		// override the other clips. Otherwise they return to layer 0, and dash_001 returns to -1.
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
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		// Pins the enemy to a fixed height.
		Vector3 position = transform.position;
		position.y = -1.53f;
		transform.position = position;
		// Zeroes the raw z and x components of the rotation quaternion, one after the other, to
		// keep the enemy upright.
		Quaternion rotation = transform.rotation;
		rotation.z = 0f;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0f;
		transform.rotation = rotation;
		// The probe direction starts at targetray's forward and is turned in place by stepAngle
		// during the sweeps below.
		Vector3 rayDirection = targetray.forward;
		RaycastHit hitInfo = default(RaycastHit);
		// destroyed stays set from here on, and MenosVida is called on every step while vida is
		// zero or less.
		if (vida <= 0)
		{
			MenosVida();
			destroyed = true;
		}
		// Once destroyed, the enemy keeps sliding backward. It is removed only when it reaches a
		// DeadZone trigger.
		if (destroyed)
		{
			control = false;
			anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		// The new roam target is a random point within 50 units of the world origin, not of the
		// player, at the player's height.
		if (disttopoint < 10)
		{
			pointtomove = Random.insideUnitSphere * 50f;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			if (Player != null)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			// For example, with resistenciavalue 5, an ImpulseEspecial hit at resistencia 2 leaves
			// -2. That starts recovery, refills resistencia to 5 and arms the knockdown.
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
				{
					anim.CrossFade("caido_001", 0.3f, PlayMode.StopSameLayer);
				}
				recomporresisttimer -= Time.deltaTime;
			}
			// At the end of recovery the fighter faces a random heading and flees for
			// scapecooldown seconds. It flees toward the point 50 units ahead of it along that
			// heading.
			if (recomporresisttimer < 0)
			{
				int angle = Random.Range(0, 360);
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.y = angle;
				transform.eulerAngles = eulerAngles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50f;
			}
			if (invuneravel > 0)
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0)
			{
				invuneravel = 0;
			}
			// The get-up clip plays during the last second of the knockdown.
			if (invuneravel > 0 && invuneravel < 1)
			{
				anim.CrossFade("levantar", 0.3f, PlayMode.StopSameLayer);
			}
			if (control)
			{
				if (antecipationaction > 0)
				{
					antecipationaction -= Time.deltaTime;
				}
				if (antecipationaction < 0)
				{
					antecipationaction = 0;
				}
				if (inattacktimer > 0)
				{
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0)
				{
					inattacktimer = 0;
				}
				// Combo charge: while combotimer runs, the enemy advances and casts up to 11 rays,
				// each 1 unit long, fanned 5 degrees apart from targetray.
				if (invuneravel == 0 && combotimer > 0)
				{
					combotimer -= Time.deltaTime;
					// Limits each step to one punch string.
					int punchFound = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					if (punchFound == 0)
					{
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
						anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
					}
					for (int i = 0; i < 11; i++)
					{
						Debug.DrawRay(targetray.position, rayDirection * 1f, Color.yellow);
						if (punchFound == 0)
						{
							if (Physics.Raycast(targetray.position, rayDirection, out hitInfo, 1f, layermask))
							{
								anim.Stop("dash_001");
								// Punchs zeroes combotimer before its first yield, so the
								// combotimer < 0 branch below does not start a second string in
								// this step.
								StartCoroutine(Punchs());
								punchFound = 1;
							}
							rayDirection = stepAngle * rayDirection;
						}
					}
					// Getting within 2 units of the player without a ray hit ends the charge. The
					// value -0.1 triggers the branch just below in the same step.
					if (punchFound == 0 && newdist < 2)
					{
						combotimer = -0.1f;
						punchFound = 1;
					}
				}
				// This branch is reached both when the timer counts down past zero and through the
				// proximity rule, so the punches start either way.
				if (combotimer < 0)
				{
					anim.Stop("dash_001");
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				if (kiblasttimer > 0)
				{
					kiblasttimer -= Time.deltaTime;
				}
				if (kiblasttimer < 0)
				{
					atacando = false;
					kiblasttimer = 0;
				}
				// Dash charge works like the combo but uses rays raydist long and PowerPunch.
				// Getting within 2 units likewise sets -0.1, so the branch below finishes with
				// AttackPunch.
				if (invuneravel == 0 && dashtimer > 0)
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
					int dashHit = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(transform.position, posplayer);
					for (int j = 0; j < 11; j++)
					{
						Debug.DrawRay(targetray.position, rayDirection * raydist, Color.green);
						if (dashHit == 0 && Physics.Raycast(targetray.position, rayDirection, out hitInfo, raydist, layermask))
						{
							anim.CrossFade("PowerPunch", 0.3f, PlayMode.StopSameLayer);
							// AttackPunch zeroes dashtimer before its first yield, which keeps the
							// dashtimer < 0 branch below from starting it a second time.
							StartCoroutine(AttackPunch());
							dashHit = 1;
						}
						rayDirection = stepAngle * rayDirection;
					}
					if (dashHit == 0 && newdist < 2)
					{
						dashtimer = -0.1f;
						dashHit = 1;
					}
				}
				if (dashtimer < 0)
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				if (especialtimer > 0)
				{
					especialtimer -= Time.deltaTime;
				}
				if (especialtimer < 0)
				{
					atacando = false;
					especialtimer = 0;
				}
				if (rodaraocolidirTime > 0)
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime < 0)
				{
					rodaraocolidirTime = 0;
				}
				if (Berserker > 0)
				{
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0)
				{
					Berserker = 0;
				}
				// Flee: dashes forward while turning toward poss at a rate scaled by deltaTime.
				if (scapetimer > 0)
				{
					dasheffectobj.active = true;
					anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion escapeRotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, escapeRotation, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0)
				{
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Outside a 25 unit square on X or Z around the origin, any backward jump is
				// cancelled.
				if (transform.position.x > 25f)
				{
					jumpbacktimer = 0;
				}
				if (transform.position.z > 25f)
				{
					jumpbacktimer = 0;
				}
				if (transform.position.x < -25f)
				{
					jumpbacktimer = 0;
				}
				if (transform.position.z < -25f)
				{
					jumpbacktimer = 0;
				}
				if (jumpbacktimer > 0)
				{
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f, PlayMode.StopSameLayer);
					transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0)
				{
					jumpbacktimer = 0;
				}
				// Slides forward at five times the remaining slide value. For example, 0.5 gives
				// 2.5 units per second, and the speed shrinks as slide counts down.
				if (slide > 0 && (combotimer == 0 || dashtimer == 0))
				{
					transform.Translate(Vector3.forward * Time.deltaTime * slide * 5f);
					slide -= Time.deltaTime;
				}
				if (slide < 0)
				{
					slide = 0;
					atacando = false;
				}
			}
			// Clears a pending wind-up flag once no attack is running and no wind-up time is left.
			if (!atacando && !(atacipationactiontime > 0) && wait > 0)
			{
				atacipationactiontime = 0;
				wait = 0;
			}
			// Knockback runs even without control, moving backward at movetobackforce.
			if (movetoback > 0)
			{
				anim.Stop("dash_001");
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (movetoback < 0)
			{
				movetoback = 0;
			}
			if (control && antecipationaction == 0)
			{
				if (randomattack == 0 || randomattack == 1)
				{
					// Plans 0 and 1 roam toward pointtomove while the player is farther than
					// distMin.
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
						Quaternion moveRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, moveRotation, rot * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					// When the player is within distMin, plans 2 and 3 pick one of three
					// responses: flee, jump back, or combo.
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						int choice = Random.Range(0, 3);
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
							// Each choice makes the roam check below fail in this same step.
							StartCoroutine(Combo());
							atacando = true;
						}
					}
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0)
					{
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
						Quaternion moveRotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, moveRotation, rot * Time.deltaTime);
					}
				}
			}
			if (control && antecipationaction == 0)
			{
				if (invuneravel == 0 && scapetimer == 0)
				{
					if (randomattack == 0 || randomattack == 1)
					{
						// Entering range arms the wind-up once, and wait keeps the timer from
						// being re-armed. The wind-up counts down further below.
						if (dist < distMin && inattacktimer == 0)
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
						// Plans 2 and 3 start only at 15 to 20 units from the player.
						if (dist > 15f && dist < 20f && inattacktimer == 0)
						{
							if (wait == 0)
							{
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					// Fires once the wind-up has counted below zero. Each attack starts only if
					// its own timer is idle, and the wind-up is cleared either way.
					if (atacando && atacipationactiontime < 0)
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
						atacipationactiontime = 0;
					}
				}
				// The dashStop clip plays while the wind-up counts down. It goes negative in a
				// later step, and that is what lets the attack above fire.
				if (atacipationactiontime > 0)
				{
					anim.CrossFade("dashStop", 0.3f, PlayMode.StopSameLayer);
					atacipationactiontime -= Time.deltaTime;
				}
			}
			// Turns toward the player while idle: within distMax for plans 0 and 1, within 20
			// units for plans 2 and 3, and during a wind-up.
			if (control)
			{
				Quaternion nearRotation = default(Quaternion);
				Quaternion farRotation = default(Quaternion);
				Quaternion waitRotation = default(Quaternion);
				if (randomattack == 0 || randomattack == 1)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax))
					{
						if (Player != null)
						{
							nearRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, nearRotation, rotspeed * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3)
				{
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20f))
					{
						if (Player != null)
						{
							farRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						}
						transform.rotation = Quaternion.Slerp(myTransform.rotation, farRotation, rotspeed * Time.deltaTime);
					}
				}
				if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0)
				{
					if (Player != null)
					{
						waitRotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					}
					transform.rotation = Quaternion.Slerp(myTransform.rotation, waitRotation, rotspeed * Time.deltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine, so the ImpulsePunch branch can wait one second. hits is
	/// local and starts at 0 on each call, so it only keeps one trigger from being counted by
	/// several of the hit branches.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hits;
		hits = 0;
		if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
		{
			hits++;
			// Adds this kill to the shared PlayerPrefs count and destroys the object one second
			// later.
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			UnityEngine.Object.Destroy(gameObject, 1f);
		}
		// Fire contact turns the enemy to a random heading within 50 degrees of a computed look
		// direction, at most once per rodaraocolidirCooldown.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
		{
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		// A stun ignores invuneravel and costs only resistencia, not vida. Its knockback is half
		// of the first entry.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
		{
			if (resistencia > 0)
			{
				anim.CrossFade("Hit", 0.3f, PlayMode.StopSameLayer);
			}
			if (resistencia <= 0)
			{
				anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
			}
			resistencia--;
			hits++;
			movetoback = movetobackcooldown[0] / 2;
		}
		if (invuneravel == 0)
		{
			// Hit reactions play a light clip while resistencia is positive and the fall-start
			// clip otherwise.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				control = false;
				if (resistencia > 0)
				{
					anim.CrossFade("Hit_001", 0.3f, PlayMode.StopSameLayer);
				}
				if (resistencia <= 0)
				{
					anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
				}
				vida--;
				hits++;
				// Control returns after one second, and the resistencia loss and knockback below
				// are applied only then.
				yield return new WaitForSeconds(1f);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
			{
				if (resistencia > 0)
				{
					anim.CrossFade("Hit", 0.3f, PlayMode.StopSameLayer);
				}
				if (resistencia <= 0)
				{
					anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
				}
				resistencia--;
				vida--;
				hits++;
				movetoback = movetobackcooldown[0];
			}
			// The special hit lands even during a flee or Berserker. It also cancels every running
			// attack, the flee and Berserker.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
			{
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false;
				Berserker = 0;
				atacando = false;
				if (resistencia > 0)
				{
					anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
				}
				resistencia -= 4;
				vida--;
				hits++;
				movetoback = movetobackcooldown[1];
			}
		}
	}

	/// <summary>
	/// After one second, arms combotimer and gives inattacktimer the same length, which holds off
	/// roaming, new attacks and turning during the charge.
	/// </summary>
	public virtual IEnumerator Combo()
	{
		yield return new WaitForSeconds(1f);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Plays four alternating punches at speed 5 and shows punchseffects[r] for 0.1 s each, so the
	/// array needs four entries. That takes about 0.8 s, plus a 0.5 s pause before atacando and
	/// wait clear.
	/// </summary>
	public virtual IEnumerator Punchs()
	{
		combotimer = 0;
		int randanim;
		randanim = 0;
		if (control && invuneravel == 0)
		{
			GameObject combo = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			// Parenting makes the combo prefab follow the enemy.
			combo.transform.parent = transform;
		}
		int r = 0;
		while (r < 4)
		{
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
			r++;
		}
		speedbody.active = true;
		randomattack = Random.Range(0, 4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// Plays the Kiblast clip for kiblastcooldown seconds, then spawns the blast at target if the
	/// enemy still has control and is not knocked down.
	/// </summary>
	public virtual IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		anim.CrossFade("Kiblast", 0.3f, PlayMode.StopSameLayer);
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker covers the special. The beam spawns after one second, and a new plan is drawn
	/// after especialcooldown more.
	/// </summary>
	public virtual IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		Berserker = Berserkercooldown;
		anim.CrossFade("Makankosapo", 0.3f, PlayMode.StopSameLayer);
		anim["Makankosapo"].speed = 2f;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control && invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(especialcooldown);
		randomattack = Random.Range(0, 4);
		wait = 0;
	}

	/// <summary>
	/// Like Combo, arms the dash after one second, and also arms Berserker for it.
	/// </summary>
	public virtual IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends a dash with the power punch and its prefab. After 0.5 s it clears the attack state and
	/// draws a new plan.
	/// </summary>
	public virtual IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2f;
		if (control && invuneravel == 0)
		{
			UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0, 4);
	}

	public virtual void MenosVida()
	{
	}
}
