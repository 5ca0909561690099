/*
 * An enemy AI run by countdown timers that FixedUpdate steps each physics tick: a timer above zero
 * drives movement, an attack or an animation, and one that drops below zero is a one-shot signal
 * that is handled and then reset to zero. Start picks a random heading and one of four attack
 * modes, then holds control off for two seconds. The attack coroutines set these timers; when they
 * finish they clear atacando and wait and draw a new randomattack, which lets the next attack
 * begin. OnTriggerEnter reacts to hit objects by name, lowering resistencia and vida and pushing
 * the enemy back. Running out of resistencia causes a knockdown, and vida at zero marks it
 * destroyed.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class GohanEnemy : MonoBehaviour
{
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
	/// Index 0 is the knockback time for ordinary hits (halved for KiBlastStun), and index 1 is
	/// used for ImpulseEspecial.
	/// </summary>
	public float[] movetobackcooldown;

	public float movetobackforce;

	public float rodaraocolidirTime;

	public float rodaraocolidirCooldown;

	public float atacipationactiontime;

	/// <summary>
	/// Indexed by randomattack, so it needs at least four entries. Each entry is the wind-up time
	/// for one mode.
	/// </summary>
	public float[] atacipationactioncooldown;

	/// <summary>
	/// 0 means no wind-up has been started for the current attack. It is set to 1 while the enemy
	/// stays in range, so the wind-up time is assigned only once.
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
	/// 0 is combo, 1 is ki blast, 2 is dash and 3 is special. Modes 0 and 1 close in until inside
	/// distMin, while modes 2 and 3 wind up at 15 to 20 units.
	/// </summary>
	public int randomattack;

	public LayerMask layermask;

	/// <summary>
	/// The fan loops rotate the ray by this step after each cast, so 11 casts sweep angles 0, 5, …,
	/// 50 degrees from targetray's forward.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis (5, Vector3.up);

	public Vector3 InitialRotaion;

	public Vector3 poss;

	public Vector3 pointtomove;

	public float disttopoint;

	public float rot;

	public Vector3 posplayer;

	public float newdist;

	public GameObject[] punchseffects;

	public GameObject speedbody;

	public int inimigosmortos;

	public IEnumerator Start ()
	{
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range (0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		// The integer Range excludes its upper bound, so this yields 0 to 3.
		randomattack = UnityEngine.Random.Range (0, 4);
		// The first wander point lies in a 30 by 30 square centred on the player.
		pointtomove = new Vector3 (UnityEngine.Random.Range (Player.position.x - 15, Player.position.x + 15), Player.position.y, UnityEngine.Random.Range (Player.position.z - 15, Player.position.z + 15));
		anim ["dash_001"].layer = -1;
		anim ["PowerPunch"].layer = 3;
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");
		control = false;
		// The enemy stays idle for two seconds after spawning.
		yield return new WaitForSeconds (2);
		control = true;
	}

	public virtual void FixedUpdate ()
	{
		// Reread every step so the DeadZone handler adds to the latest stored count rather than a
		// stale copy.
		inimigosmortos = PlayerPrefs.GetInt ("InimigosMortos");
		// While invulnerable, the hit and fall clips are moved to high layers so they override the
		// movement clips on lower layers.
		if (invuneravel > 0) {
			anim ["caido_001"].layer = 9;
			anim ["HitImpact"].layer = 10;
			anim ["Hit"].layer = 10;
			anim ["Hit_001"].layer = 10;
			anim ["dash_001"].layer = 10;
		}
		if (invuneravel <= 0) {
			anim ["caido_001"].layer = 0;
			anim ["HitImpact"].layer = 0;
			anim ["Hit"].layer = 0;
			anim ["Hit_001"].layer = 0;
			anim ["dash_001"].layer = -1;
		}
		myTransform = transform;
		disttopoint = Vector3.Distance (myTransform.position, pointtomove);
		// Pins the height to a fixed y and zeroes the rotation's x and z components, so the enemy
		// only turns about the vertical axis.
		var lockpos = transform.position;
		lockpos.y = -1.53f;
		transform.position = lockpos;
		var lockrotz = transform.rotation;
		lockrotz.z = 0;
		transform.rotation = lockrotz;
		var lockrotx = transform.rotation;
		lockrotx.x = 0;
		transform.rotation = lockrotx;
		var fwd = targetray.forward;
		var hit = default(RaycastHit);
		// MenosVida runs on every step while vida stays at or below zero.
		if (vida <= 0) {
			MenosVida ();
			destroyed = true;
		}
		// A destroyed enemy loses control and keeps sliding backward for as long as it exists.
		if (destroyed == true) {
			control = false;
			anim.CrossFade ("HitImpact", 0.3f, PlayMode.StopSameLayer);
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}
		// Once within 10 units of the wander point, a new one is picked inside a radius of 50
		// around the world origin, at the player's height.
		if (disttopoint < 10) {
			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed) {
			if (Player != null) {
				dist = Vector3.Distance (myTransform.position, Player.position);
			}
			// Resistance below zero knocks the enemy down: this starts the recovery timer, refills
			// resistance and grants invulnerability.
			if (resistencia < 0) {
				print ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0) {
				// The fall clip plays only while between 1 and 3 seconds of recovery remain.
				if ((recomporresisttimer > 1) && (recomporresisttimer < 3)) {
					anim.CrossFade ("caido_001", 0.3f, PlayMode.StopSameLayer);
				}
				recomporresisttimer -= Time.deltaTime;
			}
			// Recovery ended: face a random heading and flee toward a point 50 units ahead along
			// it.
			if (recomporresisttimer < 0) {
				var rando = UnityEngine.Random.Range (0, 360);
				var rota = transform.eulerAngles;
				rota.y = rando;
				transform.eulerAngles = rota;
				// Starts the flee run that is handled in the scapetimer block below.
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
			}
			if (invuneravel > 0) {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0) {
				invuneravel = 0;
			}
			// The stand-up clip plays during the last second of invulnerability.
			if ((invuneravel > 0) && (invuneravel < 1)) {
				anim.CrossFade ("levantar", 0.3f, PlayMode.StopSameLayer);
			}
			if (control) {
				// While antecipationaction is above zero, both decision blocks further down are
				// skipped.
				if (antecipationaction > 0) {
					antecipationaction -= Time.deltaTime;
				}
				if (antecipationaction < 0) {
					antecipationaction = 0;
				}
				if (inattacktimer > 0) {
					inattacktimer -= Time.deltaTime;
				}
				if (inattacktimer < 0) {
					inattacktimer = 0;
				}
				// Combo charge: the enemy runs forward and casts a fan of 1-unit rays. The first
				// ray that hits starts Punchs and sets col, so punches start at most once per
				// step.
				if ((invuneravel == 0) && (combotimer > 0)) {
					combotimer -= Time.deltaTime;
					var col = 0;
					if (Player != null) {
						posplayer = Player.position;
					}
					newdist = Vector3.Distance (transform.position, posplayer);
					if (col == 0) {
						transform.Translate (Vector3.forward * Time.deltaTime * speed);
						anim.CrossFade ("dash_001", 0.3f, PlayMode.StopSameLayer);
					}
					for (var iii = 0; iii < 11; iii++) {
						Debug.DrawRay (targetray.position, fwd * 1, Color.yellow);
						if (col == 0) {
							if (Physics.Raycast (targetray.position, fwd, out hit, 1, layermask)) {
								anim.Stop ("dash_001");
								StartCoroutine (Punchs ());
								col = 1;
							}
							fwd = stepAngle * fwd;
						}
					}
					// Coming within 2 units of the player without a ray hit sets the timer
					// slightly negative, so the block just below fires the punches in this same
					// step.
					if ((col == 0) && (newdist < 2)) {
						combotimer = -0.1F;
						col = 1;
					}
				}
				if (combotimer < 0) {
					anim.Stop ("dash_001");
					wait = 0;
					StartCoroutine (Punchs ());
					combotimer = 0;
				}
				if (kiblasttimer > 0) {
					kiblasttimer -= Time.deltaTime;
				}
				if (kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;
				}
				// Dash works like the combo charge but moves at dashspeed, casts rays raydist long
				// and ends in AttackPunch.
				if ((invuneravel == 0) && (dashtimer > 0)) {
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					anim.CrossFade ("dash_001", 0.3f, PlayMode.StopSameLayer);
					var dash = 0;
					if (Player != null) {
						posplayer = Player.position;
					}
					newdist = Vector3.Distance (transform.position, posplayer);
					for (var iii = 0; iii < 11; iii++) {
						Debug.DrawRay (targetray.position, fwd * raydist, Color.green);
						if ((dash == 0) && (Physics.Raycast (targetray.position, fwd, out hit, raydist, layermask))) {
							anim.CrossFade ("PowerPunch", 0.3f, PlayMode.StopSameLayer);
							StartCoroutine (AttackPunch ());
							dash = 1;
						}
						fwd = stepAngle * fwd;
					}
					// As with the combo, proximity forces the negative value so that AttackPunch
					// starts immediately below.
					if ((dash == 0) && (newdist < 2)) {
						dashtimer = -0.1F;
						dash = 1;
					}
				}
				if (dashtimer < 0) {
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine (AttackPunch ());
					dashtimer = 0;
				}
				if (especialtimer > 0) {
					especialtimer -= Time.deltaTime;
				}
				if (especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
				}
				if (rodaraocolidirTime > 0) {
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime < 0) {
					rodaraocolidirTime = 0;
				}
				// While Berserker runs, invulnerability is cancelled every step, and
				// OnTriggerEnter ignores most hits.
				if (Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0) {
					Berserker = 0;
				}
				// The flee run dashes forward while slowly turning toward poss.
				if (scapetimer > 0) {
					dasheffectobj.active = true;
					anim.CrossFade ("dash_001", 0.3f, PlayMode.StopSameLayer);
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					var lookRot = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, lookRot, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0) {
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Leaving the ±25 square on x or z cancels any jump-back in progress.
				if (transform.position.x > 25) {
					jumpbacktimer = 0;
				}
				if (transform.position.z > 25) {
					jumpbacktimer = 0;
				}
				if (transform.position.x < -25) {
					jumpbacktimer = 0;
				}
				if (transform.position.z < -25) {
					jumpbacktimer = 0;
				}
				if (jumpbacktimer > 0) {
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade ("jumpBack", 0.3f, PlayMode.StopSameLayer);
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0) {
					jumpbacktimer = 0;
				}
				if (slide > 0) {
					// This is true unless both the combo and the dash timers are nonzero.
					if ((combotimer == 0) || (dashtimer == 0)) {
						transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
				}
				if (slide < 0) {
					slide = 0;
					atacando = false;
				}
			}
			// Clears wait once the wind-up has ended and no attack is active, so a new wind-up can
			// start.
			if ((atacando == false) && (atacipationactiontime <= 0) && (wait > 0)) {
				atacipationactiontime = 0;
				wait = 0;
			}
			// Knockback timer set by hits: the enemy slides backward at movetobackforce until it
			// runs out.
			if (movetoback > 0) {
				anim.Stop ("dash_001");
				movetoback -= Time.deltaTime;
				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (movetoback < 0) {
				movetoback = 0;
			}
			if ((control == true) && (antecipationaction == 0)) {
				// Modes 0 and 1 wander toward pointtomove whenever they are not within distMin and
				// no other action is running.
				if ((randomattack == 0) || (randomattack == 1)) {
					if ((atacando == false) && (invuneravel == 0) && (inattacktimer == 0) && (!(dist <= distMin)) && (scapetimer == 0) && (slide == 0)) {
						transform.Translate (Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade ("dash_001", 0.3f, PlayMode.StopSameLayer);
						var lookRot = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, lookRot, rot * Time.deltaTime);
					}
				}
				if ((randomattack == 2) || (randomattack == 3)) {
					// When modes 2 and 3 get closer than distMin, they pick one of three
					// responses: flee, jump back or a combo charge.
					if ((atacando == false) && (invuneravel == 0) && (inattacktimer == 0) && (!(dist >= distMin)) && (scapetimer == 0) && (jumpbacktimer == 0) && (slide == 0)) {
						var att = UnityEngine.Random.Range (0, 3);
						print (att);
						if (att == 0) {
							scapetimer = scapecooldown;
						}
						if (att == 1) {
							jumpbacktimer = jumpbackcooldown;
						}
						if (att == 2) {
							StartCoroutine (Combo ());
							atacando = true;
						}
					}
					if ((atacando == false) && (invuneravel == 0) && (inattacktimer == 0) && (!(dist <= distMin)) && (scapetimer == 0) && (jumpbacktimer == 0) && (slide == 0)) {
						transform.Translate (Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade ("dash_001", 0.3f, PlayMode.StopSameLayer);
						var lookRot = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, lookRot, rot * Time.deltaTime);
					}
				}
			}
			if ((control == true) && (antecipationaction == 0)) {
				if ((invuneravel == 0) && (scapetimer == 0)) {
					if ((randomattack == 0) || (randomattack == 1)) {
						// Modes 0 and 1 start a wind-up inside distMin. For example, with distMin
						// 5, a distance of 4 qualifies.
						if ((!(dist >= distMin)) && (inattacktimer == 0)) {
							if (wait == 0) {
								atacipationactiontime = atacipationactioncooldown [randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					if ((randomattack == 2) || (randomattack == 3)) {
						// Modes 2 and 3 start a wind-up only when strictly between 15 and 20 units
						// away. For example, 17 qualifies and 15 does not.
						if ((!(dist <= 15 || dist >= 20)) && (inattacktimer == 0)) {
							if (wait == 0) {
								atacipationactiontime = atacipationactioncooldown [randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					// Fires only after the countdown below has overshot zero. It then launches the
					// chosen mode's coroutine, provided that mode's timer is idle.
					if ((atacando == true) && (!(atacipationactiontime >= 0))) {
						if ((randomattack == 0) && (combotimer == 0)) {
							StartCoroutine (Combo ());
						}
						if ((randomattack == 1) && (kiblasttimer == 0)) {
							StartCoroutine (Kiblast ());
						}
						if ((randomattack == 2) && (dashtimer == 0)) {
							StartCoroutine (Dash ());
						}
						if ((randomattack == 3) && (especialtimer == 0)) {
							StartCoroutine (Especial ());
						}
						atacipationactiontime = 0;
					}
				}
				// Counts the wind-up down while playing dashStop.
				if (atacipationactiontime > 0) {
					anim.CrossFade ("dashStop", 0.3f, PlayMode.StopSameLayer);
					atacipationactiontime -= Time.deltaTime;
				}
			}
			if (control == true) {
				if ((randomattack == 0) || (randomattack == 1)) {
					// The enemy turns to face the player only when no action timer is running and
					// the player is within range: distMax for modes 0 and 1, 20 for modes 2 and 3.
					if ((invuneravel == 0) && (rodaraocolidirTime == 0) && (inattacktimer == 0) && (scapetimer == 0) && (dashtimer == 0) && (combotimer == 0) && (!(dist >= distMax))) {
						if (Player != null) {
							var lookRot = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, lookRot, rotspeed * Time.deltaTime);
						}
					}
				}
				if ((randomattack == 2) || (randomattack == 3)) {
					if ((invuneravel == 0) && (rodaraocolidirTime == 0) && (inattacktimer == 0) && (scapetimer == 0) && (dashtimer == 0) && (combotimer == 0) && (!(dist >= 20))) {
						if (Player != null) {
							var lookRot = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, lookRot, rotspeed * Time.deltaTime);
						}
					}
				}
				// The enemy also keeps turning toward the player during a wind-up.
				if ((atacando == false) && (invuneravel == 0) && (rodaraocolidirTime == 0) && (inattacktimer == 0) && (!(atacipationactiontime <= 0))) {
					if (Player != null) {
						var lookRot = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, lookRot, rotspeed * Time.deltaTime);
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine. hits is a fresh local on every call, so a DeadZone contact or an
	/// earlier branch blocks every later hit branch in the same call.
	/// </summary>
	public IEnumerator OnTriggerEnter (Collider colliderTrigger)
	{
		int hits = default(int);
		var tags = colliderTrigger.gameObject.tag;
		var iventos = colliderTrigger.tag;
		var obj = colliderTrigger.gameObject;
		// Adds one to the shared kill count in PlayerPrefs and destroys the enemy one second
		// later.
		if (tags == "DeadZone" && hits < 1) {
			hits += 1;
			inimigosmortos += 1;
			PlayerPrefs.SetInt ("InimigosMortos", inimigosmortos);
			Destroy (this.gameObject, 1);
		}
		// A Fire contact sends the enemy off on a random heading within ±50 degrees. The cooldown
		// also suspends turning toward the player.
		if ((rodaraocolidirTime == 0) && (iventos == "Fire")) {
			rodaraocolidirTime = rodaraocolidirCooldown;
			var hitrot = Quaternion.LookRotation (-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler (transform.rotation.x, UnityEngine.Random.Range (hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		// KiBlastStun applies even during invulnerability; it only lowers resistance and gives
		// half the knockback.
		if ((Berserker == 0) && (scapetimer == 0) && (hits == 0) && (obj.name == "KiBlastStun")) {
			if (resistencia > 0) {
				anim.CrossFade ("Hit", 0.3f, PlayMode.StopSameLayer);
			}
			if (resistencia <= 0) {
				anim.CrossFade ("caidopreaction", 0.3f, PlayMode.StopSameLayer);
			}
			resistencia--;
			hits++;
			movetoback = movetobackcooldown [0] / 2;
		}
		if (invuneravel == 0) {
			// After the one-second pause, resistance drops by 4. For example, 3 becomes -1, and
			// the next FixedUpdate then triggers the knockdown.
			if ((Berserker == 0) && (scapetimer == 0) && (hits == 0) && (obj.name == "ImpulsePunch")) {
				control = false;
				if (resistencia > 0) {
					anim.CrossFade ("Hit_001", 0.3f, PlayMode.StopSameLayer);
				}
				if (resistencia <= 0) {
					anim.CrossFade ("caidopreaction", 0.3f, PlayMode.StopSameLayer);
				}
				vida--;
				hits++;
				yield return new WaitForSeconds (1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown [0];
			}
			if ((Berserker == 0) && (scapetimer == 0) && (hits == 0) && (obj.name == "ImpulseKiblast")) {
				if (resistencia > 0) {
					anim.CrossFade ("Hit", 0.3f, PlayMode.StopSameLayer);
				}
				if (resistencia <= 0) {
					anim.CrossFade ("caidopreaction", 0.3f, PlayMode.StopSameLayer);
				}
				resistencia--;
				vida--;
				hits++;
				movetoback = movetobackcooldown [0];
			}
			// Unlike the other hits, this one ignores Berserker and flee. It cancels every attack
			// timer and uses the stronger knockback entry.
			if ((hits == 0) && (obj.name == "ImpulseEspecial")) {
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false;
				Berserker = 0;
				atacando = false;
				if (resistencia > 0) {
					anim.CrossFade ("HitImpact", 0.3f, PlayMode.StopSameLayer);
				}
				resistencia -= 4;
				vida--;
				hits++;
				movetoback = movetobackcooldown [1];
			}
		}
	}

	/// <summary>
	/// After one second, this starts the combo charge and blocks other actions for the same length
	/// of time.
	/// </summary>
	public IEnumerator Combo ()
	{
		yield return new WaitForSeconds (1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Throws four alternating punches lasting 0.2 seconds each, with each punch's effect object
	/// shown during its second 0.1 seconds. It then draws the next mode and frees the attack state
	/// after 0.5 seconds.
	/// </summary>
	public IEnumerator Punchs ()
	{
		combotimer = 0;
		var randanim = default(int);
		if ((control == true) && (invuneravel == 0)) {
			// The spawned combo object is parented to the enemy so that it moves along with it.
			var combo = Instantiate (comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		var rrr = 0;
		while (rrr < 4) {
			speedbody.active = false;
			if (rrr == 0) { 
				anim.Play ("SocoR_001", PlayMode.StopSameLayer);
				anim ["SocoR_001"].speed = 5;
				yield return new WaitForSeconds (0.1f);
				punchseffects [rrr].active = true;
			}
			if (rrr == 1) { 
				anim.Play ("SocoL_001", PlayMode.StopSameLayer);
				anim ["SocoL_001"].speed = 5;
				yield return new WaitForSeconds (0.1f);
				punchseffects [rrr].active = true;
			}
			if (rrr == 2) { 
				anim.Play ("SocoR_001", PlayMode.StopSameLayer);
				anim ["SocoR_001"].speed = 5;
				yield return new WaitForSeconds (0.1f);
				punchseffects [rrr].active = true;
			}
			if (rrr == 3) { 
				anim.Play ("SocoL_001", PlayMode.StopSameLayer);
				anim ["SocoL_001"].speed = 5;
				yield return new WaitForSeconds (0.1f);
				punchseffects [rrr].active = true;
			}
			yield return new WaitForSeconds (0.1f);
			punchseffects [rrr].active = false;
			print (randanim);
			rrr++;
		}
		speedbody.active = true;
		randomattack = UnityEngine.Random.Range (0, 4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		wait = 0;
	}

	/// <summary>
	/// The ki blast spawns only after kiblastcooldown, and only if control is still on and the
	/// enemy is not invulnerable at that moment.
	/// </summary>
	public IEnumerator Kiblast ()
	{
		antecipationaction = antecipationactioncooldown;
		anim.CrossFade ("Kiblast", 0.3f, PlayMode.StopSameLayer);
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds (kiblastcooldown);
		if ((control == true) && (invuneravel == 0)) {
			Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
		}
		randomattack = UnityEngine.Random.Range (0, 4);
		wait = 0;
	}

	/// <summary>
	/// Grants a Berserker window, spawns the special after one second and waits especialcooldown
	/// before a new mode is drawn.
	/// </summary>
	public IEnumerator Especial ()
	{
		antecipationaction = antecipationactioncooldown;
		Berserker = Berserkercooldown;
		anim.CrossFade ("Masenko", 0.3f, PlayMode.StopSameLayer);
		anim ["Masenko"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds (1);
		if ((control == true) && (invuneravel == 0)) {
			Instantiate (especialObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds (especialcooldown);
		randomattack = UnityEngine.Random.Range (0, 4);
		wait = 0;
	}

	/// <summary>
	/// After a one-second delay, this starts the dash charge with Berserker active.
	/// </summary>
	public IEnumerator Dash ()
	{
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds (1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Ends the dash, spawns the power punch and then resets the attack state half a second later.
	/// </summary>
	public IEnumerator AttackPunch ()
	{
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		anim.CrossFade ("PowerPunch");
		anim ["PowerPunch"].speed = 2;
		if ((control == true) && (invuneravel == 0)) {
			Instantiate (dashObj, target.transform.position, target.transform.rotation);
		}
		yield return new WaitForSeconds (0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range (0, 4);
	}

	/// <summary>
	/// Called on every physics step while vida is at or below zero.
	/// </summary>
	public virtual void MenosVida ()
	{
	}
}
