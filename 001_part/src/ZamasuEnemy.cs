/*
 * Runs one enemy: each physics step picks behaviour from a randomly chosen attack type and a set
 * of countdown timers. Start sets up references and animation layers, then holds control off for
 * two seconds. FixedUpdate pins the body to the ground, runs stagger and invulnerability, ticks
 * each timer down and clamps it at zero, then moves, turns and launches attack coroutines. The
 * coroutines set the timers that later steps consume, then reset the atacando and wait flags.
 * OnTriggerEnter turns named trigger hits into damage, stagger and knockback, and records kills in
 * PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class ZamasuEnemy : MonoBehaviour
{
	public bool control;

	public bool atacando;

	public int vida;

	public Transform Player;

	public Transform myTransform;

	public Animation anim;

	/// <summary>
	/// Seconds of invulnerability left. It is clamped to zero, and many checks compare it to
	/// exactly 0f.
	/// </summary>
	public float invuneravel;

	public float invunecooldown;

	/// <summary>
	/// Stagger meter, refilled from resistenciavalue. Once it drops below zero, FixedUpdate starts
	/// the recovery and invulnerability sequence.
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

	public float kiblasttimer;

	public float kiblastcooldown;

	public GameObject kiblastObj;

	public float especialtimer;

	public float especialcooldown;

	public GameObject especialObj;

	public float movetoback;

	/// <summary>
	/// Knockback durations: index 0 is used by most hits and index 1 by ImpulseEspecial, so the
	/// array needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	/// <summary>
	/// Indexed by randomattack (0 to 3), so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// Arming gate: 0 lets the next attack set its windup time; 1 blocks re-arming until a
	/// coroutine or FixedUpdate clears it.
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
	/// Chosen attack type: 0 Combo, 1 Kiblast, 2 Dash, 3 Especial. Types 0 and 1 close in on the
	/// player; types 2 and 3 keep a distance.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// Rotating targetray.forward by this 5-degree yaw step, up to eleven times, gives a fan of
	/// rays from 0 to 50 degrees for the hit checks.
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
	/// Indexed by the punch counter 0 to 3 in Punchs, so it needs four entries.
	/// </summary>
	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	public ZamasuEnemy()
	{
		stepAngle = Quaternion.AngleAxis(5f, Vector3.up);
	}

	public virtual System.Collections.IEnumerator Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = base.transform.eulerAngles;
		// Random.Range with int arguments excludes the maximum, so the starting yaw is 0 to 359.
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		base.transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		// Gives 0 to 3, one value per attack type.
		randomattack = UnityEngine.Random.Range(0, 4);
		// First wander target lies within 15 units of the player on x and z, at the player's
		// height.
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15f, Player.position.x + 15f), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15f, Player.position.z + 15f));
		// Layer -1 keeps the dash clip under everything else, and PowerPunch on layer 3 overrides
		// it.
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2f);
		control = true;
		yield break;
	}

	public virtual void FixedUpdate()
	{
		// Re-read each step so the increment made on a DeadZone hit starts from the stored count
		// rather than a stale one.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// While invulnerable, hit and fall clips are raised to layers 9-10 so they override
		// attacks. They drop back once invuneravel is no longer positive.
		if (!(invuneravel <= 0f))
		{
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		if (!(invuneravel > 0f))
		{
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}
		myTransform = base.transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		// Height is forced to -1.53 and the x and z quaternion parts are zeroed each step, so
		// physics pushes cannot lift or tilt the body; only yaw survives.
		Vector3 position = base.transform.position;
		position.y = -1.53f;
		base.transform.position = position;
		Quaternion rotationZ = base.transform.rotation;
		rotationZ.z = 0f;
		base.transform.rotation = rotationZ;
		Quaternion rotationX = base.transform.rotation;
		rotationX.x = 0f;
		base.transform.rotation = rotationX;
		// Start of the ray fan. The combo and dash loops both rotate this same vector within a
		// step.
		Vector3 vector = targetray.forward;
		RaycastHit raycastHit = default(RaycastHit);
		// MenosVida has an empty body, so reaching zero life only sets destroyed. Nothing shown
		// clears it, so every later step plays HitImpact, shows destroyedObj and drifts backward.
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
			base.transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		// Within 10 units of the wander point, a new one is picked inside a 50-unit sphere around
		// the world origin. For example, a unit-sphere sample of (0.2, -0.5, 0.4) gives (10,
		// playerY, 20).
		if (!(disttopoint >= 10f))
		{
			pointtomove = UnityEngine.Random.insideUnitSphere * 50f;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed)
		{
			if (Player != null)
			{
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			// Stagger: with resistenciavalue 3, one ImpulsePunch (minus 4) leaves -1, and the next
			// step starts recovery, refills the meter and grants invunecooldown seconds of
			// invulnerability.
			if (resistencia < 0)
			{
				UnityEngine.Debug.Log("aaaaaa");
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
			// When recovery runs out, the enemy turns to a random heading and escapes toward poss,
			// the point 50 units ahead along that heading.
			if (!(recomporresisttimer >= 0f))
			{
				int y = UnityEngine.Random.Range(0, 360);
				Vector3 eulerAngles = base.transform.eulerAngles;
				eulerAngles.y = y;
				base.transform.eulerAngles = eulerAngles;
				scapetimer = scapecooldown;
				// Zeroing the timer makes this escape fire once per recovery instead of every
				// step.
				recomporresisttimer = 0f;
				poss = base.transform.position + base.transform.forward * 50f;
			}
			// Invulnerability cancels any attack each step it lasts; the clamp below keeps the
			// equality checks against 0f working.
			if (!(invuneravel <= 0f))
			{
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (!(invuneravel >= 0f))
			{
				invuneravel = 0f;
			}
			// The last second of invulnerability plays the get-up clip.
			if (!(invuneravel <= 0f) && !(invuneravel >= 1f))
			{
				anim.CrossFade("levantar", 0.3f);
			}
			if (control)
			{
				// Each timer below follows the same pattern: count down while positive, then snap
				// to zero once negative, because other checks test for exactly 0f.
				if (!(antecipationaction <= 0f))
				{
					antecipationaction -= Time.deltaTime;
				}
				if (!(antecipationaction >= 0f))
				{
					antecipationaction = 0f;
				}
				if (!(inattacktimer <= 0f))
				{
					inattacktimer -= Time.deltaTime;
				}
				if (!(inattacktimer >= 0f))
				{
					inattacktimer = 0f;
				}
				// Combo chase: it moves forward at speed and casts eleven 1-unit rays. The first
				// hit starts Punchs. With no hit but the player closer than 2 units, it sets
				// combotimer to -0.1 so the check below starts Punchs instead.
				if (invuneravel == 0f && !(combotimer <= 0f))
				{
					combotimer -= Time.deltaTime;
					int num = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(base.transform.position, posplayer);
					if (num == 0)
					{
						base.transform.Translate(Vector3.forward * Time.deltaTime * speed);
						anim.CrossFade("dash_001", 0.3f);
					}
					for (int i = 0; i < 11; i++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, vector * 1f, Color.yellow);
						if (num == 0)
						{
							if (Physics.Raycast(targetray.position, vector, out raycastHit, 1f, layermask))
							{
								anim.Stop("dash_001");
								StartCoroutine(Punchs());
								num = 1;
							}
							vector = stepAngle * vector;
						}
					}
					if (num == 0 && !(newdist >= 2f))
					{
						combotimer = -0.1f;
						num = 1;
					}
				}
				// Reached when the chase ends by proximity or the timer runs out. Punchs zeroes
				// combotimer before its first yield, so this fires only once.
				if (!(combotimer >= 0f))
				{
					anim.Stop("dash_001");
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0f;
				}
				if (!(kiblasttimer <= 0f))
				{
					kiblasttimer -= Time.deltaTime;
				}
				if (!(kiblasttimer >= 0f))
				{
					atacando = false;
					kiblasttimer = 0f;
				}
				// Dash attack: same fan at raydist length while moving at dashspeed. A hit starts
				// AttackPunch, which zeroes dashtimer synchronously, so the end-of-dash branch
				// below does not start a second one.
				if (invuneravel == 0f && !(dashtimer <= 0f))
				{
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					base.transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					anim.CrossFade("dash_001", 0.3f);
					int num2 = 0;
					if (Player != null)
					{
						posplayer = Player.position;
					}
					newdist = Vector3.Distance(base.transform.position, posplayer);
					for (int i = 0; i < 11; i++)
					{
						UnityEngine.Debug.DrawRay(targetray.position, vector * raydist, Color.green);
						if (num2 == 0 && Physics.Raycast(targetray.position, vector, out raycastHit, raydist, layermask))
						{
							anim.CrossFade("PowerPunch", 0.3f);
							StartCoroutine(AttackPunch());
							num2 = 1;
						}
						vector = stepAngle * vector;
					}
					if (num2 == 0 && !(newdist >= 2f))
					{
						dashtimer = -0.1f;
						num2 = 1;
					}
				}
				// A dash that times out or ends near the player still finishes with AttackPunch.
				if (!(dashtimer >= 0f))
				{
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0f;
				}
				if (!(especialtimer <= 0f))
				{
					especialtimer -= Time.deltaTime;
				}
				if (!(especialtimer >= 0f))
				{
					atacando = false;
					especialtimer = 0f;
				}
				if (!(rodaraocolidirTime <= 0f))
				{
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (!(rodaraocolidirTime >= 0f))
				{
					rodaraocolidirTime = 0f;
				}
				// While Berserker runs, invulnerability is forced to zero each step, and
				// OnTriggerEnter ignores stun, punch and ki blast hits.
				if (!(Berserker <= 0f))
				{
					invuneravel = 0f;
					Berserker -= Time.deltaTime;
				}
				if (!(Berserker >= 0f))
				{
					Berserker = 0f;
				}
				// Escape runs toward poss at dashspeed, turning slowly because the slerp rate is
				// only Time.deltaTime. The random escape chosen below does not update poss, so it
				// reuses the last value.
				if (!(scapetimer <= 0f))
				{
					dasheffectobj.active = true;
					anim.CrossFade("dash_001", 0.3f);
					base.transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion quaternion = Quaternion.LookRotation(poss - myTransform.position, base.transform.up * Time.deltaTime);
					base.transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (!(scapetimer >= 0f))
				{
					dasheffectobj.active = false;
					scapetimer = 0f;
				}
				// Outside the ±25 square on x or z, the jump back is cancelled so it cannot carry
				// the enemy further out.
				if (!(base.transform.position.x <= 25f))
				{
					jumpbacktimer = 0f;
				}
				if (!(base.transform.position.z <= 25f))
				{
					jumpbacktimer = 0f;
				}
				if (!(base.transform.position.x >= -25f))
				{
					jumpbacktimer = 0f;
				}
				if (!(base.transform.position.z >= -25f))
				{
					jumpbacktimer = 0f;
				}
				if (!(jumpbacktimer <= 0f))
				{
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f);
					base.transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (!(jumpbacktimer >= 0f))
				{
					jumpbacktimer = 0f;
				}
				// Forward slide at 5 × slide units per second, decaying as slide counts down, and
				// only while the combo or dash timer is idle.
				if (!(slide <= 0f) && ((combotimer == 0f) || (dashtimer == 0f)))
				{
					base.transform.Translate(Vector3.forward * Time.deltaTime * slide * 5f);
					slide -= Time.deltaTime;
				}
				if (!(slide >= 0f))
				{
					slide = 0f;
					atacando = false;
				}
			}
			// Once no attack is running and no windup is pending, wait reopens so the next attack
			// can arm.
			if (!atacando && !(atacipationactiontime > 0f) && wait > 0)
			{
				atacipationactiontime = 0f;
				wait = 0;
			}
			// Knockback set by OnTriggerEnter: moves backward at movetobackforce for movetoback
			// seconds and stops the dash clip.
			if (!(movetoback <= 0f))
			{
				anim.Stop("dash_001");
				movetoback -= Time.deltaTime;
				base.transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (!(movetoback >= 0f))
			{
				movetoback = 0f;
			}
			if (control && antecipationaction == 0f)
			{
				// Types 0 and 1 advance toward the wander point, not the player, while farther
				// than distMin.
				if ((randomattack == 0 || randomattack == 1) && !atacando && invuneravel == 0f && inattacktimer == 0f && !(dist <= distMin) && scapetimer == 0f && slide == 0f)
				{
					base.transform.Translate(Vector3.forward * speed * Time.deltaTime);
					anim.CrossFade("dash_001", 0.3f);
					Quaternion quaternion2 = Quaternion.LookRotation(pointtomove - myTransform.position, base.transform.up * Time.deltaTime);
					base.transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion2, rot * Time.deltaTime);
				}
				if (randomattack == 2 || randomattack == 3)
				{
					// Types 2 and 3 inside distMin react at random: 0 escape, 1 jump back, 2
					// Combo. Random.Range(0, 3) gives 0 to 2.
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && !(dist >= distMin) && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f)
					{
						int num4 = UnityEngine.Random.Range(0, 3);
						UnityEngine.Debug.Log(num4);
						if (num4 == 0)
						{
							scapetimer = scapecooldown;
						}
						if (num4 == 1)
						{
							jumpbacktimer = jumpbackcooldown;
						}
						if (num4 == 2)
						{
							StartCoroutine(Combo());
							atacando = true;
						}
					}
					if (!atacando && invuneravel == 0f && inattacktimer == 0f && !(dist <= distMin) && scapetimer == 0f && jumpbacktimer == 0f && slide == 0f)
					{
						base.transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", 0.3f);
						Quaternion quaternion3 = Quaternion.LookRotation(pointtomove - myTransform.position, base.transform.up * Time.deltaTime);
						base.transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion3, rot * Time.deltaTime);
					}
				}
			}
			// Arming: types 0 and 1 arm inside distMin; types 2 and 3 arm between 15 and 20 units.
			// The windup is set only while wait is 0, then held for the countdown below.
			if (control && antecipationaction == 0f)
			{
				if (invuneravel == 0f && scapetimer == 0f)
				{
					if ((randomattack == 0 || randomattack == 1) && !(dist >= distMin) && inattacktimer == 0f)
					{
						if (wait == 0)
						{
							atacipationactiontime = atacipationactioncooldown[randomattack];
							atacando = true;
						}
						wait = 1;
					}
					if ((randomattack == 2 || randomattack == 3) && !(dist <= 15f) && !(dist >= 20f) && inattacktimer == 0f)
					{
						if (wait == 0)
						{
							atacipationactiontime = atacipationactioncooldown[randomattack];
							atacando = true;
						}
						wait = 1;
					}
					// The windup is checked before it is decremented, so the attack launches on
					// the step after it goes negative. For example, a 0.5 s windup plays dashStop
					// for about 0.5 s, then starts the coroutine if that attack's timer is idle.
					if (atacando && !(atacipationactiontime >= 0f))
					{
						if (randomattack == 0 && combotimer == 0f)
						{
							StartCoroutine(Combo());
						}
						if (randomattack == 1 && kiblasttimer == 0f)
						{
							StartCoroutine(Kiblast());
						}
						if (randomattack == 2 && dashtimer == 0f)
						{
							StartCoroutine(Dash());
						}
						if (randomattack == 3 && especialtimer == 0f)
						{
							StartCoroutine(Especial());
						}
						atacipationactiontime = 0f;
					}
				}
				if (!(atacipationactiontime <= 0f))
				{
					anim.CrossFade("dashStop", 0.3f);
					atacipationactiontime -= Time.deltaTime;
				}
			}
			if (control)
			{
				// When idle, it faces the player at rotspeed within distMax for types 0 and 1, or
				// within 20 units for types 2 and 3.
				if ((randomattack == 0 || randomattack == 1) && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && !(dist >= distMax))
				{
					Quaternion quaternion4 = default(Quaternion);
					if (Player != null)
					{
						quaternion4 = Quaternion.LookRotation(Player.position - myTransform.position, base.transform.up * Time.deltaTime);
					}
					base.transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion4, rotspeed * Time.deltaTime);
				}
				if ((randomattack == 2 || randomattack == 3) && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && scapetimer == 0f && dashtimer == 0f && combotimer == 0f && !(dist >= 20f))
				{
					Quaternion quaternion5 = default(Quaternion);
					if (Player != null)
					{
						quaternion5 = Quaternion.LookRotation(Player.position - myTransform.position, base.transform.up * Time.deltaTime);
					}
					base.transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion5, rotspeed * Time.deltaTime);
				}
				// During a windup, it keeps turning toward the player so the attack launches
				// aimed.
				if (!atacando && invuneravel == 0f && rodaraocolidirTime == 0f && inattacktimer == 0f && !(atacipationactiontime <= 0f))
				{
					Quaternion quaternion6 = default(Quaternion);
					if (Player != null)
					{
						quaternion6 = Quaternion.LookRotation(Player.position - myTransform.position, base.transform.up * Time.deltaTime);
					}
					base.transform.rotation = Quaternion.Slerp(myTransform.rotation, quaternion6, rotspeed * Time.deltaTime);
				}
			}
		}
	}

	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		// hits is local and starts at 0 on every trigger event. Every damage branch after DeadZone
		// needs it at 0, so at most one branch applies per contact.
		int hits = 0;
		if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
		{
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			// DeadZone counts a kill, stores it, and removes the enemy after one second.
			UnityEngine.Object.Destroy(base.gameObject, 1f);
		}
		if (rodaraocolidirTime == 0f && colliderTrigger.tag == "Fire")
		{
			// The turn cooldown stops the facing blocks in FixedUpdate from undoing the new
			// heading, a random yaw within 50 degrees of hitrot.
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-base.transform.position, colliderTrigger.transform.position);
			base.transform.rotation = Quaternion.Euler(base.transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50f, hitrot.eulerAngles.y + 50f), base.transform.rotation.z);
		}
		// The stun blast ignores invulnerability and costs no life: it drops resistencia by one
		// and applies half the index-0 knockback.
		if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun")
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
			movetoback = movetobackcooldown[0] / 2f;
		}
		if (invuneravel == 0f)
		{
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
			{
				// Control is off for one second. The resistencia loss and knockback apply only
				// after the wait, since this method runs as a coroutine.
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
				yield return new WaitForSeconds(1f);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			if (Berserker == 0f && scapetimer == 0f && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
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
		yield break;
	}

	/// <summary>
	/// After a one-second delay, sets combotimer and inattacktimer to combocooldown. FixedUpdate's
	/// chase block then runs, and inattacktimer blocks walking and arming meanwhile.
	/// </summary>
	public virtual System.Collections.IEnumerator Combo()
	{
		yield return new WaitForSeconds(1f);
		combotimer = combocooldown;
		inattacktimer = combotimer;
		yield break;
	}

	/// <summary>
	/// Zeroes combotimer at once, spawns the combo object under this enemy, then throws four
	/// punches alternating right and left at 5× speed, each showing its effect for 0.1 s after a
	/// 0.1 s delay. After rerolling the attack type, it waits 0.5 s and clears atacando and wait.
	/// </summary>
	public virtual System.Collections.IEnumerator Punchs()
	{
		combotimer = 0f;
		int randanim = 0;
		if (control && invuneravel == 0f)
		{
			GameObject combo = (GameObject)UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = base.transform;
		}
		int r = 0;
		while (r < 4)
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
			UnityEngine.Debug.Log(randanim);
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
	/// Freezes movement and arming through antecipationaction, starts the ki blast timers, and
	/// fires the projectile after kiblastcooldown seconds if still in control and not invulnerable.
	/// atacando is cleared by the kiblasttimer expiry in FixedUpdate, not here.
	/// </summary>
	public virtual System.Collections.IEnumerator Kiblast()
	{
		antecipationaction = antecipationactioncooldown;
		anim.CrossFade("Kiblast", 0.3f);
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
		yield break;
	}

	/// <summary>
	/// Starts Berserker, plays KiSword at double speed and spawns the special after one second. It
	/// waits another especialcooldown before rerolling, so the attack lasts about 1 +
	/// especialcooldown seconds.
	/// </summary>
	public virtual System.Collections.IEnumerator Especial()
	{
		antecipationaction = antecipationactioncooldown;
		Berserker = Berserkercooldown;
		anim.CrossFade("KiSword", 0.3f);
		anim["KiSword"].speed = 2f;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1f);
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(especialObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds(especialcooldown);
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
		yield break;
	}

	/// <summary>
	/// After a one-second windup, starts Berserker and the dash timers; FixedUpdate's dash block
	/// then moves and aims the dash.
	/// </summary>
	public virtual System.Collections.IEnumerator Dash()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1f);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		yield break;
	}

	/// <summary>
	/// Zeroes dashtimer before its first yield so neither dash branch in FixedUpdate starts another
	/// AttackPunch. It spawns the dash hit object, and after 0.5 s clears the windup, flags and
	/// effect and picks a new attack type.
	/// </summary>
	public virtual System.Collections.IEnumerator AttackPunch()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0f;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2f;
		if (control && invuneravel == 0f)
		{
			UnityEngine.Object.Instantiate(dashObj, target.transform.position, target.transform.rotation);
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
	/// Called from FixedUpdate on every step where vida is zero or below.
	/// </summary>
	public virtual void MenosVida()
	{
	}
}
