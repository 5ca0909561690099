/*
 * Runs one enemy fighter's behaviour on a ground plane around the tagged player, driven almost
 * entirely by float timers that count down in FixedUpdate. Start picks a random facing, a wander
 * point and one of four attack kinds in randomattack, then enables control after two seconds.
 * FixedUpdate walks or turns toward the wander point or the player, winds up an attack, then
 * launches Combo, Kiblast, Dash or Especial; those coroutines set timers that FixedUpdate plays
 * out, and Punchs, AttackPunch, Kiblast and Especial finish by choosing a new randomattack and
 * clearing wait. OnTriggerEnter lowers vida and resistencia when named colliders touch the enemy,
 * and FixedUpdate turns a negative resistencia into a knockdown with invulnerability and an escape
 * run.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
[Serializable()]
public class KeeruEnemy : MonoBehaviour {
	public bool control;
	public bool atacando;
	/// <summary>
	/// Hit points; at zero or below, FixedUpdate sets destroyed, after which the enemy only plays
	/// its impact clip and drifts backward.
	/// </summary>
	public int vida;
	public  Transform Player;
	public  Transform myTransform;
	public  Animation anim;
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Stagger points, refilled from resistenciavalue; once they drop below zero FixedUpdate starts
	/// the knockdown, recovery and invulnerability sequence.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	public float recomporresisttimer;
	public float resistenciacooldown;
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public  GameObject target;
	public  Transform targetray;
	public float raydist;
	public float inattacktimer;
	public float combotimer;
	public float combocooldown;
	public  GameObject comboObj;
	public float dashtimer;
	public float dashcooldown;
	public  GameObject dashObj;
	public  GameObject dasheffectobj;
	public float kiblasttimer;
	public float kiblastcooldown;
	public  GameObject kiblastObj;
	public float especialtimer;
	public float especialcooldown;
	public  GameObject especialObj;
	public float movetoback;
	/// <summary>
	/// Push-back durations: index 0 for ordinary hits (halved for KiBlastStun) and index 1 for
	/// ImpulseEspecial, so at least two entries are needed.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	/// <summary>
	/// Wind-up length per attack kind, indexed by randomattack, so it needs four entries.
	/// </summary>
	public float[] atacipationactioncooldown;
	/// <summary>
	/// 0 means a wind-up may start; set to 1 once one has started so it is not restarted every
	/// step, and cleared when an attack ends.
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
	public  GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	/// <summary>
	/// Attack kind from 0 to 3: 0 combo, 1 ki blast, 2 dash, 3 special. Kinds 0 and 1 wind up
	/// inside distMin; kinds 2 and 3 wind up between 15 and 20 units away.
	/// </summary>
	public int randomattack;
	public  LayerMask layermask;
	/// <summary>
	/// Each ray in the hit search is turned a further 5 degrees about y, so eleven rays cover 0 to
	/// 50 degrees to one side of targetray.forward.
	/// </summary>
	public  Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public  Vector3 InitialRotaion;
	public  Vector3 poss;
	public  Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public  Vector3 posplayer;
	public float newdist;
	/// <summary>
	/// Indexed 0 to 3 by Punchs, one effect per punch, so four entries are needed.
	/// </summary>
	public  GameObject[] punchseffects;
	public  GameObject speedbody;
	public int inimigosmortos;
	/// <summary>
	/// Runs as a coroutine: setup happens at once, then control stays off for two seconds so the
	/// enemy stands still after spawning.
	/// </summary>
	public virtual IEnumerator Start () {
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = this.transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range(0, 360);
		this.transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
		// First wander point lies within 15 units of the player on x and z, at the player's
		// height.
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x-15, Player.position.x+15), Player.position.y, UnityEngine.Random.Range(Player.position.z-15, Player.position.z+15));
		anim["dash_001"].layer = -1;
		anim["PowerPunch"].layer = 3;
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}
	public virtual void  FixedUpdate () {
		// Re-read each step so the increment in OnTriggerEnter builds on the latest stored count,
		// including kills other instances have written.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// While invulnerable, the fall and hit clips sit on high layers so other clips cannot
		// override them. At zero or below the layers return to their defaults.
		if (invuneravel > 0) {
			anim["caido_001"].layer = 9;
			anim["HitImpact"].layer = 10;
			anim["Hit"].layer = 10;
			anim["Hit_001"].layer = 10;
			anim["dash_001"].layer = 10;
		}
		if (invuneravel <= 0) {
			anim["caido_001"].layer = 0;
			anim["HitImpact"].layer = 0;
			anim["Hit"].layer = 0;
			anim["Hit_001"].layer = 0;
			anim["dash_001"].layer = -1;
		}
		// Height is pinned at -1.53, and the x and z rotation components are zeroed each step so
		// pushes and turns cannot tip the body.
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		var clampedPosition = this.transform.position;
		clampedPosition.y = -1.53f;
		this.transform.position = clampedPosition;
		var rotationZ = this.transform.rotation;
		rotationZ.z = 0;
		this.transform.rotation = rotationZ;
		var rotationX = this.transform.rotation;
		rotationX.x = 0;
		this.transform.rotation = rotationX;
		var fwd = targetray.forward;
		RaycastHit hit = new RaycastHit();
		// Death is one-way here: nothing in this class clears destroyed, and the branch below runs
		// every step from then on.
		if (vida <= 0) {
			MenosVida();
			destroyed = true;
		}
		if (destroyed) {
			control = false;
			anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward*movetobackforce*Time.deltaTime);
		}
		// Within 10 units of the wander point a new one is chosen inside a radius of 50 around the
		// world origin (not around the player), at the player's height.
		if (disttopoint < 10) {
			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		if (!destroyed) {
			if (Player != null) dist = Vector3.Distance(myTransform.position, Player.position);
			// Knockdown: a recovery timer starts, stagger points refill and invulnerability
			// starts. The fall clip plays only while the recovery timer is between 1 and 3.
			if (resistencia < 0) {
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if (recomporresisttimer > 0) {
				if (recomporresisttimer > 1 && recomporresisttimer < 3) anim.CrossFade("caido_001", 0.3f, PlayMode.StopSameLayer);
				recomporresisttimer -= Time.deltaTime;
			}
			// Runs once, when the recovery timer crosses below zero: a random heading and an
			// escape run toward a point 50 units ahead, then the timer goes back to 0.
			if (recomporresisttimer < 0) {
				var random = UnityEngine.Random.Range(0, 360);
				var eulerAngle = this.transform.eulerAngles;
				eulerAngle.y = random;
				this.transform.eulerAngles = eulerAngle;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = this.transform.position + this.transform.forward * 50;
			}
			if (invuneravel > 0) {
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			// Clamping to exactly 0 matters because many checks below test invuneravel == 0. The
			// stand-up clip plays during the last second of invulnerability.
			if (invuneravel < 0) invuneravel = 0;
			if (invuneravel > 0 && invuneravel < 1) anim.CrossFade("levantar", 0.3f, PlayMode.StopSameLayer);
			// Timer convention in this block: positive means running, 0 means idle, and a negative
			// value is a one-step signal that the action just ended.
			if (control) {
				if (antecipationaction > 0) antecipationaction -= Time.deltaTime;
				if (antecipationaction < 0) antecipationaction = 0;
				if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
				if (inattacktimer < 0) inattacktimer = 0;
				// Combo chase: moves forward and casts eleven 1-unit rays in a 50-degree fan. The
				// first ray that hits starts Punchs, which sets combotimer to 0 before its first
				// yield, ending the chase.
				if (invuneravel == 0 && combotimer > 0) {
					combotimer -= Time.deltaTime;
					var t = 0;
					if (Player != null) posplayer = Player.position;
					newdist = Vector3.Distance(this.transform.position, posplayer);
					if (t == 0) {
						this.transform.Translate(Vector3.forward * Time.deltaTime * speed);
						anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
					}
					for (int i = 0; i < 11; i++) {
						Debug.DrawRay(targetray.position, fwd * 1, Color.yellow);
						if (t == 0) {
							if (Physics.Raycast(targetray.position, fwd, out hit, 1, layermask)) {
								anim.Stop("dash_001");
								StartCoroutine(Punchs());
								t = 1;
							}
							fwd = stepAngle * fwd;
						}
					}
					// Within 2 units without a ray hit, the timer is forced to -0.1 so the next
					// block fires the punches anyway.
					if (t == 0 && newdist < 2) {
						combotimer = -0.1f;
						t = 1;
					}
				}
				// Reached either when the chase timer ran out below zero or through the 2-unit
				// cutoff above.
				if (combotimer < 0) {
					anim.Stop("dash_001");
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				if (kiblasttimer > 0) kiblasttimer -= Time.deltaTime;
				if (kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;
				}
				// Dash: the same fan search, but with raydist-long rays at dashspeed, and
				// AttackPunch on a hit. AttackPunch zeroes dashtimer, which stops the dash.
				if (invuneravel == 0 && dashtimer > 0) {
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					this.transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
					var t = 0;
					if (Player != null) posplayer = Player.position;
					newdist = Vector3.Distance(this.transform.position, posplayer);
					for (int i = 0; i < 11; i++) {
						Debug.DrawRay(targetray.position, fwd * raydist, Color.green);
						if (t == 0 && Physics.Raycast(targetray.position, fwd, out hit, raydist, layermask)) {
							anim.CrossFade("PowerPunch", 0.3f, PlayMode.StopSameLayer);
							StartCoroutine(AttackPunch());
							t = 1;
						}
						fwd = stepAngle * fwd;
					}
					if (t == 0 && newdist < 2) {
						dashtimer = -0.1f;
						t = 1;
					}
				}
				if (dashtimer < 0) {
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				if (especialtimer > 0) especialtimer -= Time.deltaTime;
				if (especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
				}
				if (rodaraocolidirTime > 0) rodaraocolidirTime -= Time.deltaTime;
				if (rodaraocolidirTime < 0) rodaraocolidirTime = 0;
				// While Berserker runs, invulnerability is held at zero, and most hit branches in
				// OnTriggerEnter are skipped, so the enemy keeps acting through hits.
				if (Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0) Berserker = 0;
				// Escape run at dashspeed, turning toward poss at a rate scaled only by the frame
				// time.
				if (scapetimer > 0) {
					dasheffectobj.active = true;
					anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
					this.transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					var rotate = Quaternion.LookRotation(poss - myTransform.position, this.transform.up * Time.deltaTime);
					this.transform.rotation = Quaternion.Slerp(myTransform.rotation, rotate, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if (scapetimer < 0) {
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Leaving the square from -25 to 25 on x or z cancels a jump-back, so backing away
				// cannot carry the enemy further out.
				if (this.transform.position.x > 25) jumpbacktimer = 0;
				if (this.transform.position.z > 25) jumpbacktimer = 0;
				if (this.transform.position.x < -25) jumpbacktimer = 0;
				if (this.transform.position.z < -25) jumpbacktimer = 0;
				if (jumpbacktimer > 0) {
					jumpbacktimer -= Time.deltaTime;
					anim.CrossFade("jumpBack", 0.3f, PlayMode.StopSameLayer);
					this.transform.Translate(-Vector3.forward * Time.deltaTime * speed);
				}
				if (jumpbacktimer < 0) jumpbacktimer = 0;
				if (slide > 0) {
					if (combotimer == 0 || dashtimer == 0) {
						this.transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
				}
				if (slide < 0) {
					slide = 0;
					atacando = false;
				}
			}
			if (!atacando) {
				if (atacipationactiontime > 0){
				}
				else {
					if (wait > 0) {
						atacipationactiontime = 0;
						wait = 0;
					}
				}
			}
			// Knock-back from hits set in OnTriggerEnter; it runs even without control.
			if (movetoback > 0) {
				anim.Stop("dash_001");
				movetoback -= Time.deltaTime;
				transform.Translate(- Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if (movetoback < 0) movetoback = 0;
			if (control && antecipationaction == 0) {
				if (randomattack == 0 || randomattack == 1) {
					// Kinds 0 and 1 walk toward the wander point, not the player, while farther
					// than distMin. Turning to the player happens in the later block.
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0) {
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
						var rotate = Quaternion.LookRotation(pointtomove - myTransform.position, this.transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotate, rot * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3) {
					// For kinds 2 and 3, getting inside distMin triggers a random evasion:
					// Random.Range(0, 3) yields 0 escape, 1 jump-back or 2 combo.
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
						var rand = UnityEngine.Random.Range(0, 3);
						Debug.Log(rand);
						if (rand == 0) scapetimer = scapecooldown;
						if (rand == 1) jumpbacktimer = jumpbackcooldown;
						if (rand == 2) {
							StartCoroutine(Combo());
							atacando = true;
						}
					}
					if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0) {
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						anim.CrossFade("dash_001", 0.3f, PlayMode.StopSameLayer);
						var rotate = Quaternion.LookRotation(pointtomove - myTransform.position, this.transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rotate, rot * Time.deltaTime);
					}
				}
			}
			if (control && antecipationaction == 0) {
				if (invuneravel == 0 && scapetimer == 0) {
					if (randomattack == 0 || randomattack == 1) {
						if (!(dist >= distMin) && inattacktimer == 0) {
							// The wait guard starts the wind-up only once; atacando then blocks
							// walking until the attack releases it.
							if (wait == 0) {
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					if (randomattack == 2 || randomattack == 3) {
						if (!(dist <= 15) && !(dist >= 20) && inattacktimer == 0) {
							if (wait == 0) {
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					// Launch happens the step after the wind-up crosses below zero. With a 0.5
					// wind-up and 0.02-second steps, 25 decrements at the block below reach a
					// negative value, and the next step starts the coroutine and resets the
					// wind-up to 0.
					if (atacando && atacipationactiontime < 0) {
						if (randomattack == 0 && combotimer == 0) StartCoroutine(Combo());
						if (randomattack == 1 && kiblasttimer == 0) StartCoroutine(Kiblast());
						if (randomattack == 2 && dashtimer == 0) StartCoroutine(Dash());
						if (randomattack == 3 && especialtimer == 0) StartCoroutine(Especial());
						atacipationactiontime = 0;
					}
				}
				if (atacipationactiontime > 0) {
					anim.CrossFade("dashStop", 0.3f, PlayMode.StopSameLayer);
					atacipationactiontime -= Time.deltaTime;
				}
			}
			if (control) {
				if (randomattack == 0 || randomattack == 1) {
					// Faces the player only when no knock-back turn, attack or dash is running and
					// the player is within distMax (kinds 0 and 1) or within 20 (kinds 2 and 3).
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax)) {
						var rotate = default(Quaternion);
						if (Player != null) rotate = Quaternion.LookRotation(Player.position - myTransform.position, this.transform.up * Time.deltaTime);
						this.transform.rotation = Quaternion.Slerp(myTransform.rotation, rotate, rotspeed * Time.deltaTime);
					}
				}
				if (randomattack == 2 || randomattack == 3) {
					if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20)) {
						var rotate = default(Quaternion);
						if (Player != null) rotate = Quaternion.LookRotation(Player.position - myTransform.position, this.transform.up * Time.deltaTime);
						this.transform.rotation = Quaternion.Slerp(myTransform.rotation, rotate, rotspeed * Time.deltaTime);
					}
				}
				if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
					var rotate = default(Quaternion);
					if (Player != null) rotate = Quaternion.LookRotation(Player.position - myTransform.position, this.transform.up * Time.deltaTime);
					this.transform.rotation = Quaternion.Slerp(myTransform.rotation, rotate, rotspeed * Time.deltaTime);
				}
			}
		}
	}
	/// <summary>
	/// Runs as a coroutine so ImpulsePunch can hold control off for a second. The local hits
	/// counter lets at most one damage branch apply per contact.
	/// </summary>
	public virtual IEnumerator  OnTriggerEnter ( Collider colliderTrigger  ){
		var hits = 0;
		if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1) {
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			// Counts the kill in PlayerPrefs and removes the object after one second.
			Destroy(gameObject, 1);
		}
		// Touching Fire turns the enemy to a random heading within 50 degrees either side of
		// hitrot, whose forward direction points at the world origin. rodaraocolidirTime blocks
		// repeat turns and player-facing turns meanwhile.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-this.transform.position, colliderTrigger.transform.position);
			this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y-50, hitrot.eulerAngles.y+50), this.transform.rotation.z);
		}
		// Checked outside the invulnerability test, so a stun still staggers a downed enemy. It
		// costs only stagger points, with half the normal push-back.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun") {
			if (resistencia > 0) anim.CrossFade("Hit", 0.3f, PlayMode.StopSameLayer);
			if (resistencia <= 0) anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
			resistencia -= 1;
			hits++;
			movetoback = movetobackcooldown[0]/2;
		}
		if (invuneravel == 0) {
			// vida drops at once, but the stagger loss and push-back land only after the
			// one-second pause, when control returns.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch") {
				control = false;
				if (resistencia > 0) anim.CrossFade("Hit_001", 0.3f, PlayMode.StopSameLayer);
				if (resistencia <= 0) anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
				vida -= 1;
				hits++;
				yield return new WaitForSeconds(1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}
			if (Berserker == 0 &&scapetimer == 0 &&hits == 0 &&colliderTrigger.gameObject.name == "ImpulseKiblast") {
				if (resistencia > 0) anim.CrossFade("Hit", 0.3f, PlayMode.StopSameLayer);
				if (resistencia <= 0) anim.CrossFade("caidopreaction", 0.3f, PlayMode.StopSameLayer);
				resistencia -= 1;
				vida -= 1;
				hits++;
				movetoback = movetobackcooldown[0];
			}
			// Ignores Berserker and escape, cancels every running attack and effect, and uses the
			// longer push-back at index 1.
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial") {
				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false;
				Berserker = 0;
				atacando = false;
				if (resistencia > 0) anim.CrossFade("HitImpact", 0.3f, PlayMode.StopSameLayer);
				resistencia -= 4;
				vida -= 1;
				hits++;
				movetoback = movetobackcooldown[1];
			}
		}
	}
	/// <summary>
	/// After a one-second delay, starts the chase FixedUpdate runs; inattacktimer gets the same
	/// length to hold walking and player-facing meanwhile.
	/// </summary>
	public virtual IEnumerator  Combo (){
		yield return new WaitForSeconds(1);
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}
	/// <summary>
	/// Four punches alternating right and left at five times clip speed, each showing its effect
	/// for about 0.1 seconds. After a further 0.5 seconds atacando and wait are released. The
	/// spawned combo object is parented so it moves with the enemy.
	/// </summary>
	public virtual IEnumerator  Punchs (){
		combotimer = 0;
		int randanim = 0;
		if (control && invuneravel == 0) {
			var combo = (GameObject)Instantiate(comboObj, target.transform.position, target.transform.rotation);
			combo.transform.parent = this.transform;
		}
		int r = 0;
		while (r < 4) {
			speedbody.active = false;
			if (r == 0) {
				anim.Play("SocoR_001", PlayMode.StopSameLayer);
				anim["SocoR_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 1) {
				anim.Play("SocoL_001", PlayMode.StopSameLayer);
				anim["SocoL_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 2) {
				anim.Play("SocoR_001", PlayMode.StopSameLayer);
				anim["SocoR_001"].speed = 5;
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if (r == 3) {
				anim.Play("SocoL_001", PlayMode.StopSameLayer);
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
	}
	/// <summary>
	/// Sets the cooldown, then waits for it to pass before spawning the projectile at target.
	/// atacando is cleared separately when kiblasttimer goes negative in FixedUpdate.
	/// </summary>
	public virtual IEnumerator  Kiblast (){
		antecipationaction = antecipationactioncooldown;
		anim.CrossFade("Kiblast", 0.3f, PlayMode.StopSameLayer);
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if (control && invuneravel == 0) Instantiate(kiblastObj, target.transform.position, target.transform.rotation);
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	/// <summary>
	/// Starts Berserker armor with the clip, spawns the special one second later, and picks the
	/// next attack after especialcooldown more.
	/// </summary>
	public virtual IEnumerator  Especial (){
		antecipationaction = antecipationactioncooldown;
		Berserker = Berserkercooldown;
		anim.CrossFade("KiBlastAssult_001", 0.3f, PlayMode.StopSameLayer);
		anim["KiBlastAssult_001"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);
		if (control && invuneravel == 0) Instantiate(especialObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(especialcooldown);
		randomattack = UnityEngine.Random.Range(0, 4);
		wait = 0;
	}
	/// <summary>
	/// After a one-second wind-down, arms the dash timer and Berserker armor; the dash itself runs
	/// in FixedUpdate.
	/// </summary>
	public virtual IEnumerator  Dash (){
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
	}
	/// <summary>
	/// Ends a dash: zeroing dashtimer stops the charge. It spawns the hit object at target, then
	/// half a second later clears the attack state and picks a new attack kind.
	/// </summary>
	public virtual IEnumerator  AttackPunch (){
		antecipationaction = antecipationactioncooldown;
		dashtimer = 0;
		anim.CrossFade("PowerPunch");
		anim["PowerPunch"].speed = 2;
		if (control && invuneravel == 0) Instantiate(dashObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds(0.5f);
		atacipationactiontime = 0;
		atacando = false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = UnityEngine.Random.Range(0, 4);
	}
	public virtual void  MenosVida (){
		}
	public virtual void  Main (){}
}
