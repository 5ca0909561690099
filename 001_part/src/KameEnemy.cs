/*
 * Drives one enemy's AI from FixedUpdate using many countdown fields. A positive timer means that
 * state is active, and it is reduced by Time.deltaTime each tick. A negative value marks the tick
 * the state just ended: one-off handling runs, then the timer is reset to exactly 0. Many other
 * checks use == 0, so that clamping is what lets them resume. randomattack, rolled in 0..3, picks
 * the plan: 0 and 1 close in and use Combo or Kiblast, while 2 and 3 hold range and use Dash or
 * Especial. Those coroutines set the timers, and Punchs, Kiblast, Especial and AttackPunch re-roll
 * randomattack and clear wait. OnTriggerEnter applies hits to resistencia and vida and sets
 * knockback. When resistencia goes below zero, the enemy is knocked down, becomes invulnerable,
 * then makes an escape dash.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KameEnemy : MonoBehaviour {
	/// <summary>
	/// Gates most AI. It is false for the first 2 seconds after Start, for 1 second after an
	/// ImpulsePunch hit, and from then on once destroyed is set.
	/// </summary>
	public bool control;
	public bool atacando;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animation anim;
	/// <summary>
	/// Invulnerability countdown, set from invunecooldown on knockdown. While it is above 0,
	/// attacks are cancelled and the hit and fall clips get high animation layers.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Lowered by hits. When it is below zero, the next FixedUpdate starts a knockdown and refills
	/// it from resistenciavalue.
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
	/// Index 0 is the knockback time for punch and kiblast hits, and half of it is used for
	/// KiBlastStun. Index 1 is used for ImpulseEspecial, so the array needs at least two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Indexed by randomattack, so it needs at least four entries. It gives the wind-up time before
	/// each attack type.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// Latch that becomes 1 once a wind-up is scheduled, so atacipationactiontime is not reloaded
	/// every tick while in range. Attack coroutines set it back to 0.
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
	public int randomattack;
	public LayerMask layermask;
	/// <summary>
	/// A 5-degree turn about the vertical axis. The 11-ray sweeps rotate the ray by this step, so a
	/// full sweep covers 0 to 50 degrees.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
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

	/// <summary>
	/// Runs as a coroutine. Setup happens at once, then control stays off for 2 seconds before the
	/// AI acts. It needs an object tagged "Player" to exist.
	/// </summary>
	public IEnumerator Start () {

		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range (0, 360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = Random.Range (0, 4);
		// The first wander point lies in a 30 by 30 square centred on the player, at the player's
		// height.
		pointtomove = new Vector3 (Random.Range (Player.position.x - 15,Player.position.x + 15), Player.position.y, Random.Range (Player.position.z - 15,Player.position.z + 15));
		// In the legacy Animation system, higher layers win, so dash_001 at -1 yields to anything
		// else and PowerPunch at 3 overrides most clips.
		anim ["dash_001"].layer = -1;
		anim ["PowerPunch"].layer = 3;
		// The kill count is kept in PlayerPrefs, so it persists across scenes and sessions and is
		// shared by every enemy.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds (2);
		control = true;
	}

	void FixedUpdate() {
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// While invulnerable, the hit, fall and dash clips move to layers 9 and 10 so they
		// override attack and movement clips. They drop back afterwards.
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
		Vector3 position = transform.position;
		// Pins the enemy to a fixed height and zeroes the x and z quaternion components, leaving
		// only its turn about the vertical axis.
		position.y = -1.53f;
		transform.position = position;
		Quaternion rotation = transform.rotation;
		rotation.z = 0;
		transform.rotation = rotation;
		rotation = transform.rotation;
		rotation.x = 0;
		transform.rotation = rotation;
		Vector3 fwd = targetray.forward;
		RaycastHit hit = new RaycastHit ();
		// Once vida reaches 0, destroyed is set. Nothing in this class clears it, so from then on
		// each tick plays HitImpact and drifts the enemy backwards.
		if (vida <= 0) {
			MenosVida ();
			destroyed = true;
		}
		if (destroyed == true) {
			control = false;
			anim.CrossFade ("HitImpact", 0.3f);
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		// Within 10 units of the wander point, a new point is chosen within 50 units of the world
		// origin, not of the player, at the player's height.
		if (disttopoint < 10) {
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		if (destroyed == false) {

			if (Player != null)
			dist = Vector3.Distance (myTransform.position, Player.position);
			// Knockdown. For example, with resistenciavalue 3, an ImpulsePunch that leaves
			// resistencia at -1 makes this branch start the recovery timer and invulnerability and
			// refill resistencia to 3.
			if (resistencia < 0) {
				Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			// The fall clip only plays while between 1 and 3 seconds of recovery remain.
			if (recomporresisttimer > 0) {
				if (recomporresisttimer > 1 && recomporresisttimer < 3)
					anim.CrossFade ("caido_001", 0.3f);
				recomporresisttimer -= Time.deltaTime;
			}
			// When recovery ends, the enemy faces a random way and escape-dashes toward a point 50
			// units ahead along that heading.
			if (recomporresisttimer < 0) {
				Vector3 angles = transform.eulerAngles;
				angles.y = Random.Range (0, 360);
				transform.eulerAngles = angles;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
			}

			// Each invulnerable tick cancels atacando. The clamp to exactly 0 below is what lets
			// every invuneravel == 0 check pass again.
			if (invuneravel > 0) {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0)
				invuneravel = 0;
			// The final second of invulnerability plays the get-up clip.
			if (invuneravel > 0 && invuneravel < 1)
					anim.CrossFade ("levantar", 0.3f);
			if (control == true) {
				if (antecipationaction > 0)
					antecipationaction -= Time.deltaTime;
				if (antecipationaction < 0)
					antecipationaction = 0;
				if (inattacktimer > 0)
					inattacktimer -= Time.deltaTime;
				if (inattacktimer < 0)
					inattacktimer = 0;

				// Combo approach: the enemy moves forward and sweeps 11 rays of length 1. The
				// first ray to hit starts Punchs, which zeroes combotimer at once and so ends this
				// phase. If no ray hits but the player is within 2 units, combotimer is set to
				// -0.1 so the block below starts Punchs this same tick.
				if (invuneravel == 0) {
					if (combotimer > 0) {
						combotimer -= Time.deltaTime;
						int hits = 0;
						if (Player != null)
							posplayer = Player.position;
						newdist = Vector3.Distance (transform.position, posplayer);
						if (hits == 0) {
							transform.Translate (Vector3.forward * Time.deltaTime * speed);
							anim.CrossFade ("dash_001");
						}
						for (var i = 0; i < 11; i++) {
							Debug.DrawRay (targetray.position, fwd * 1, Color.yellow);
							if (hits == 0) {
								if (Physics.Raycast (targetray.position, fwd, out hit, 1, layermask)) {
									anim.Stop ("dash_001");
									StartCoroutine (Punchs ());
									hits = 1;
								}
								fwd = stepAngle * fwd;
							}
						}
						if (hits == 0 && newdist < 2) {
							combotimer = -0.1f;
							hits = 1;
						}
					}
				}
				// A negative combotimer means the approach ended by timeout or by closeness. The
				// punch flurry starts once, then the timer is reset to 0.
				if (combotimer < 0) {
					anim.Stop ("dash_001");
					wait = 0;
					StartCoroutine (Punchs ());
					combotimer = 0;
				}

				if (kiblasttimer > 0)
					kiblasttimer -= Time.deltaTime;
				if (kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;
				}
				// Dash phase: faster forward movement, with rays of length raydist. A hit, or the
				// player coming within 2 units, leads to AttackPunch, which zeroes dashtimer on
				// its first step.
				if (invuneravel == 0) {
					if (dashtimer > 0) {
						dasheffectobj.active = true;
						dashtimer -= Time.deltaTime;
						transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
						anim.CrossFade ("dash_001");
						int hits = 0;
						if (Player != null)
							posplayer = Player.position;
						newdist = Vector3.Distance (transform.position, posplayer);
						for (var i = 0; i < 11; i++) {
							Debug.DrawRay (targetray.position, fwd * raydist, Color.green);
							if (hits == 0)
								if (Physics.Raycast (targetray.position, fwd, out hit, raydist, layermask)) {
									anim.CrossFade ("PowerPunch");
									StartCoroutine (AttackPunch ());
									hits = 1;
								}
							fwd = stepAngle * fwd;
						}
						if (hits == 0 && newdist < 2) {
							dashtimer = -0.1f;
							hits = 1;
						}
					}
				}
				if (dashtimer < 0) {
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine (AttackPunch ());
					dashtimer = 0;
				}
				if (especialtimer > 0)
					especialtimer -= Time.deltaTime;
				if (especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
				}
				// After a "Fire" trigger, this timer blocks all turning toward the player until it
				// runs out.
				if (rodaraocolidirTime > 0) {
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime < 0)
					rodaraocolidirTime = 0;
				// While Berserker lasts, invulnerability is forced to 0, and OnTriggerEnter
				// ignores every hit that requires Berserker == 0.
				if (Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0)
					Berserker = 0;
				// Escape dash: the enemy moves forward at dashspeed while slowly turning toward
				// poss, with a slerp factor of deltaTime per tick.
				if (scapetimer > 0) {
					dasheffectobj.active = true;
					anim.CrossFade ("dash_001");
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion lookAt = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, lookAt, Time.deltaTime); 
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0) {
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Leaving the ±25 square on x or z cancels a jump back. For example, x = 26 zeroes
				// jumpbacktimer before it can move the enemy further out.
				if (transform.position.x > 25)
					jumpbacktimer = 0;
				if (transform.position.z > 25)
					jumpbacktimer = 0;
				if (transform.position.x < -25)
					jumpbacktimer = 0;
				if (transform.position.z < -25)
					jumpbacktimer = 0;
				if (jumpbacktimer > 0) {
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade ("jumpBack", 0.3f);
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0)
					jumpbacktimer = 0;
				// The condition fails only when combo and dash are both active. Forward speed is
				// slide × 5, so it eases off as slide counts down: 1 gives 5 units/s, 0.5 gives
				// 2.5.
				if (slide > 0) {
					if (combotimer == 0 || dashtimer == 0) {
						transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
				}
				if (slide < 0) {
					slide = 0;
					atacando = false;
				}
			}
			// Releases the wait latch once no attack or wind-up is pending, so a new wind-up can
			// be scheduled.
			if (atacando == false && atacipationactiontime <= 0 && wait >0) {
				atacipationactiontime = 0;
				wait = 0;
			}
			// Knockback runs whether or not control is on, so hits still push the enemy back
			// during the ImpulsePunch stun.
			if (movetoback > 0) {
				anim.Stop ("dash_001");
				movetoback -= Time.deltaTime;
				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (movetoback < 0)
				movetoback = 0;
				if (control == true && antecipationaction == 0) {
					// Plans 0 and 1 walk while farther than distMin, steering toward pointtomove
					// rather than toward the player. Facing the player is handled further down.
					if (randomattack == 0 || randomattack == 1)
						if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0) {
							transform.Translate (Vector3.forward * speed * Time.deltaTime);
							anim.CrossFade ("dash_001", 0.3f);
							Quaternion lookAt = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp (myTransform.rotation, lookAt, rot * Time.deltaTime); 
						}
				if (randomattack == 2 || randomattack == 3) {
					// Plans 2 and 3 react to a close player with one of escape, jump back or
					// Combo. Random.Range(0, 3) gives each a one-in-three chance.
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
						int t = Random.Range (0, 3);
						Debug.Log (t);
						if (t == 0)
							scapetimer = scapecooldown;
						if (t == 1)
							jumpbacktimer = jumpbackcooldown;
						if (t == 2) {
							StartCoroutine (Combo ());
							atacando = true;
						}

					}
					
					if (atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
						transform.Translate (Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade ("dash_001", 0.3f);
						Quaternion lookAt = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, lookAt, rot * Time.deltaTime); 
					}
				}
			}
			// Wind-up scheduling. Plans 0 and 1 trigger inside distMin, and plans 2 and 3 trigger
			// when dist is strictly between 15 and 20. Once atacipationactiontime has counted
			// below zero in an earlier tick, the coroutine for randomattack starts if that
			// attack's timer is idle.
			if (control == true && antecipationaction == 0) {
				if (invuneravel == 0 && scapetimer == 0) {
					if (randomattack == 0 || randomattack == 1)
						if (dist < distMin && inattacktimer == 0) {
							if (wait == 0) {
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							} 
							wait = 1;
						}
					if (randomattack == 2 || randomattack == 3)
						if (dist > 15 && dist < 20 && inattacktimer == 0) {
							if (wait == 0) {
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							} 
							wait = 1;
						}
					if (atacando == true && atacipationactiontime < 0) {
						if (randomattack == 0 && combotimer == 0)
							StartCoroutine (Combo ());
						if (randomattack == 1 && kiblasttimer == 0)
							StartCoroutine (Kiblast ());
						if (randomattack == 2 && dashtimer == 0)
							StartCoroutine (Dash ());
						if (randomattack == 3 && especialtimer == 0)
							StartCoroutine (Especial ());

						atacipationactiontime = 0;
					}
				}
				// During a wind-up the enemy plays dashStop and counts the wind-up down.
				if (atacipationactiontime > 0) {
					anim.CrossFade ("dashStop", 0.3f);
					atacipationactiontime -= Time.deltaTime;
				}
			}
			// Turns toward the player at rotspeed when idle and within range: distMax for plans 0
			// and 1, 20 for plans 2 and 3. The third branch also turns during a wind-up.
			if (control == true) {
				if (randomattack == 0 || randomattack == 1)
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax) {
						Quaternion lookAt = default(Quaternion);
						if (Player != null)
							lookAt = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, lookAt, rotspeed * Time.deltaTime); 
					}
				if (randomattack == 2 || randomattack == 3)
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20) {
						Quaternion lookAt = default(Quaternion);
						if (Player != null)
							lookAt = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp (myTransform.rotation, lookAt, rotspeed * Time.deltaTime); 
					}
				if (atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
					Quaternion lookAt = default(Quaternion);
					if (Player != null)
						lookAt = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp (myTransform.rotation, lookAt, rotspeed * Time.deltaTime); 
				} 
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine so the ImpulsePunch branch can wait. The local hits counter lets only
	/// one damage branch apply per trigger event.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		int hits = 0;
		// A DeadZone contact adds a kill to the persisted count and destroys the enemy after 1
		// second.
		if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1) {
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos",inimigosmortos);
			Destroy (gameObject, 1);
		}
		// A "Fire" contact turns the enemy to a random heading within ±50 degrees of hitrot's yaw,
		// then blocks turning toward the player for rodaraocolidirCooldown.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {
			rodaraocolidirTime = rodaraocolidirCooldown;
			var hitrot = Quaternion.LookRotation (-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50,hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		// KiBlastStun lowers only resistencia, not vida, and applies half the normal knockback. It
		// applies even while invulnerable.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun") {
			if (resistencia > 0)
				anim.CrossFade ("Hit", 0.3f);
			if (resistencia <= 0)
				anim.CrossFade ("caidopreaction", 0.3f);
			resistencia--;
			hits++;
			movetoback = movetobackcooldown [0]/2;
		}
		if (invuneravel == 0) {
			// Control is off for 1 second. The resistencia loss of 4 and the knockback only apply
			// after that wait. For example, resistencia 2 becomes -2 one second after the hit, and
			// the knockdown follows on the next FixedUpdate.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch") {
				control = false;
				if (resistencia > 0)
					anim.CrossFade ("Hit_001", 0.3f);
				if (resistencia <= 0)
					anim.CrossFade ("caidopreaction", 0.3f);
				vida--;
				hits++;
				yield return new WaitForSeconds (1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown [0];
			}
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast") {
				if (resistencia > 0)
					anim.CrossFade ("Hit", 0.3f);
				if (resistencia <= 0)
					anim.CrossFade ("caidopreaction", 0.3f);
				resistencia--;
				vida--;
				hits++;
				movetoback = movetobackcooldown [0];
			}
			// ImpulseEspecial cancels every active attack state, Berserker and the escape dash, so
			// unlike the other hits it lands even during Berserker or an escape. It uses the
			// larger knockback at index 1.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial") {
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false;
				Berserker = 0;
				atacando = false;
				if (resistencia > 0)
					anim.CrossFade ("HitImpact", 0.3f);
				resistencia -= 4;
				vida--;
				hits++;
				movetoback = movetobackcooldown [1];
			}
		}
	}

	/// <summary>
	/// After a 1-second delay, the combo approach starts. inattacktimer gets the same length, which
	/// blocks walking and turning toward the player meanwhile.
	/// </summary>
	public IEnumerator Combo(){
		yield return new WaitForSeconds(1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Zeroing combotimer first stops the FixedUpdate approach branch on this same tick. The four
	/// punches alternate right and left, 0.2 seconds each, and use punchseffects[0..3], so that
	/// array needs four entries. atacando and wait clear about 1.3 seconds after the start.
	/// </summary>
	public IEnumerator Punchs (){
		combotimer = 0;
		int randanim;
		randanim = 0;
		if (control == true && invuneravel == 0) {
			var combo = Instantiate (comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = transform;
		}
		int r = 0;
		while (r < 4) {
			speedbody.active = false;
			if (r == 0) {
				anim.Play ("SocoR_001");
				anim ["SocoR_001"].speed = 5;
				yield return new WaitForSeconds (0.1f);
				punchseffects [r].active = true;
			}
			if (r == 1) {
				anim.Play ("SocoL_001");
				anim ["SocoL_001"].speed = 5;
				yield return new WaitForSeconds (0.1f);
				punchseffects [r].active = true;
			}
			if (r == 2) {
				anim.Play ("SocoR_001");
				anim ["SocoR_001"].speed = 5;
				yield return new WaitForSeconds (0.1f);
				punchseffects [r].active = true;
			}
			if (r == 3) {
				anim.Play ("SocoL_001");
				anim ["SocoL_001"].speed = 5;
				yield return new WaitForSeconds (0.1f);
				punchseffects [r].active = true;
			}

			yield return new WaitForSeconds (0.1f);
			punchseffects [r].active = false;
			Debug.Log(randanim);
			r++;
		}
		speedbody.active = true;
		
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando = false;
		wait = 0;
	}
	
	/// <summary>
	/// antecipationaction pauses movement and attack decisions. The blast spawns only after
	/// kiblastcooldown seconds, and only if the enemy still has control and is not invulnerable
	/// then.
	/// </summary>
	public IEnumerator Kiblast(){
		antecipationaction = antecipationactioncooldown;
		anim.CrossFade ("Kiblast", 0.3f);
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds (kiblastcooldown);
		if (control == true && invuneravel == 0)
			Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = Random.Range (0, 4);
		wait = 0;
	}

	/// <summary>
	/// Berserker starts at once, so the enemy shrugs off most hits during the cast. The projectile
	/// spawns after 1 second, and the plan is re-rolled after a further especialcooldown.
	/// </summary>
	public IEnumerator Especial(){
		antecipationaction = antecipationactioncooldown;
		Berserker = Berserkercooldown;
		anim.CrossFade("Mafuba", 0.3f);
		anim ["Mafuba"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control == true && invuneravel == 0)
			Instantiate (especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds (especialcooldown);
		randomattack = Random.Range(0,4);
		wait = 0;
	}

	/// <summary>
	/// After a 1-second delay, this sets the timers that FixedUpdate uses to run the dash.
	/// Berserker covers the dash itself.
	/// </summary>
	public IEnumerator Dash(){
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}

	/// <summary>
	/// Clearing dashtimer at once ends the dash branch in FixedUpdate. After 0.5 seconds the
	/// wind-up, attack flags and dash effect are reset and a new plan is rolled.
	/// </summary>
	public IEnumerator AttackPunch(){
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		anim.CrossFade ("PowerPunch");
		anim ["PowerPunch"].speed = 2;
		if (control == true && invuneravel == 0)
			Instantiate (dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
	}

	public void MenosVida(){
	}
}
