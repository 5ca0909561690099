/*
 * Runs an enemy's combat behaviour as a state machine built from countdown timers. FixedUpdate
 * advances the timers, moves and turns the body, and picks one of four attacks from randomattack
 * (0 combo, 1 ki blast, 2 dash, 3 special). Coroutines set the timers when an attack starts and
 * clear atacando, wait and randomattack when it ends. The timers share one convention: positive
 * means running, exactly zero means idle, and negative means the time has just run out, which for
 * the combo and the dash starts their closing strike. OnTriggerEnter turns contacts into lost vida
 * and resistencia, knockback, and a stagger that halts control until a recovery timer ends. Each
 * step the timers are copied into the sibling EnemyAnimator, and the defeat count is shared
 * through the InimigosMortos PlayerPrefs key.
 */
using UnityEngine;

using System.Collections;

[System.Serializable]
public class UubEnemyAnimator : MonoBehaviour {
	/// <summary>
	/// Gates all timer-driven behaviour. It is false for the first 2 s after Start, during
	/// resistance recovery, for 1 s after an ImpulsePunch and once destroyed, and while false
	/// FixedUpdate zeroes the attack timers.
	/// </summary>
	public bool control = false;
	/// <summary>
	/// True from the moment the enemy commits to an attack until that attack's coroutine or timer
	/// clears it; while true, wandering and the close-range roll are skipped.
	/// </summary>
	public bool atacando = false;
	public int vida;
	public Transform Player;
	public Transform myTransform;
	public Animator anim;
	/// <summary>
	/// Invulnerability countdown. While above zero, the combo and dash do not advance, atacando is
	/// forced false and most damage triggers are ignored; it is set when resistencia breaks.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;
	/// <summary>
	/// Poise: hits subtract from it, and once it goes below zero (not at zero) it refills from
	/// resistenciavalue and starts recovery. For example, with resistenciavalue 4, one ImpulsePunch
	/// leaves 0 and a following KiBlastStun breaks it at -1.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Recovery countdown. While above zero, control stays false and dist is frozen at its last
	/// value.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;
	public float speed;
	public float rotspeed;
	public float dashspeed;
	public GameObject target;
	public Transform targetray;
	public float raydist;
	/// <summary>
	/// Set to the length of the running attack; while above zero it blocks wandering, new attack
	/// choices and turning toward the player.
	/// </summary>
	public float inattacktimer=0;

	public int hits=0;
	private bool deadZoneCounted;

	//Ataques===
		public float combotimer;
		public float combocooldown;
		public GameObject comboObj;
		public float dashtimer=0;
		public float dashcooldown;
		public GameObject dashObj;
		public GameObject dasheffectobj;
		public float kiblasttimer=0;
		public float kiblastcooldown;
		public GameObject kiblastObj;
		public float especialtimer=0;
		public float especialcooldown;
		public GameObject especialObj;
		public float movetoback=0;
		/// <summary>
		/// Knockback durations: index 0 for punches and ki blasts (halved for the stun), index 1
		/// for the special, so it needs at least two entries.
		/// </summary>
		public float[] movetobackcooldown;
		public float movetobackforce;
		public float rodaraocolidirTime;
		public float rodaraocolidirCooldown;
		public float atacipationactiontime;
		/// <summary>
		/// Wind-up time indexed by randomattack, so it needs four entries.
		/// </summary>
		public float[] atacipationactioncooldown;
		/// <summary>
		/// Latch (0 or 1) so the wind-up time is assigned only once per approach; coroutine endings
		/// and the idle check in FixedUpdate reset it.
		/// </summary>
		public int wait;
		/// <summary>
		/// Post-start lock set by the ki blast, special, dash and dash punch; while above zero, no
		/// movement or new attack choice happens.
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
		/// While above zero, invuneravel is forced to 0 each step and KiBlastStun, ImpulsePunch and
		/// ImpulseKiblast contacts are ignored; only ImpulseEspecial still lands and clears it.
		/// </summary>
		public float Berserker;
		public float Berserkercooldown;
		public bool destroyed=false;
		public GameObject destroyedObj;
		public float dist;
		public float distMax;
		public float distMin;
		/// <summary>
		/// Random.Range with ints excludes the upper bound, so this is 0 to 3; every attack chain
		/// ends by re-rolling it.
		/// </summary>
		public int randomattack;

	public LayerMask layermask;
	/// <summary>
	/// Applied repeatedly to the probe ray, giving a fan of 11 rays from 0° to 50° in 5° steps.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;
	/// <summary>
	/// The Punchs loop reads indices 0 to 3, so four entries are needed.
	/// </summary>
	public GameObject[] punchseffects;//0-esquerda 1-Direita
	public GameObject speedbody;
	public int inimigosmortos;

	/// <summary>
	/// Spawns with a random heading and a first wander point within 15 units of the player on x and
	/// z. It then holds control off for 2 s before the AI starts.
	/// </summary>
	IEnumerator Start () {
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range(0,360);
		transform.eulerAngles = InitialRotaion;
		resistencia = resistenciavalue;
		destroyedObj.active=false;
		dasheffectobj.active=false;
		randomattack = Random.Range(0,4);
		pointtomove = new Vector3(Random.Range(Player.position.x-15,Player.position.x+15),Player.position.y,Random.Range(Player.position.z-15,Player.position.z+15));
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}
	
	void FixedUpdate() {
		// Indices up to 10 are written, so EnemyAnimator.timers must hold at least 11 entries;
		// indices 8 and 9 both receive movetoback.
		GetComponent<EnemyAnimator>().timers[1] = combotimer;
		GetComponent<EnemyAnimator>().timers[2] = dashtimer;
		GetComponent<EnemyAnimator>().timers[3] = kiblasttimer;
		GetComponent<EnemyAnimator>().timers[4] = especialtimer;
		GetComponent<EnemyAnimator>().timers[5] = scapetimer;
		GetComponent<EnemyAnimator>().timers[6] = recomporresisttimer;
		GetComponent<EnemyAnimator>().timers[7] = dist;
		GetComponent<EnemyAnimator>().timers[8] = movetoback;
		GetComponent<EnemyAnimator>().timers[9] = movetoback;
		GetComponent<EnemyAnimator>().timers[10] = jumpbacktimer;
		// Re-read every step so that a defeat recorded here adds to the latest shared count,
		// including defeats written by other enemies.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// Losing control cancels any attack in progress, because its timer is wiped rather than
		// left to expire.
		if(control == false){
			dashtimer = 0;
			combotimer =0;
			especialtimer=0;
			scapetimer=0;
			kiblasttimer=0;
			atacando = false;
		}
		myTransform = transform;
		disttopoint= Vector3.Distance(myTransform.position, pointtomove);
		// Pins the body to a fixed height and zeroes the x and z parts of the rotation so that
		// only turning about the vertical axis remains.
		Vector3 fixedposition = transform.position;
		fixedposition.y = -1.53f;
		transform.position = fixedposition;
		Quaternion fixedrotation = transform.rotation;
		fixedrotation.z = 0;
		transform.rotation = fixedrotation;
		fixedrotation = transform.rotation;
		fixedrotation.x = 0;
		transform.rotation = fixedrotation;
		// The probe ray restarts at targetray's forward each step, and the sweep loops below
		// rotate this same variable.
		Vector3 ray = targetray.forward;
		RaycastHit hit;
		if(vida <= 0){
			MenosVida();
			destroyed = true;
		}
		// Nothing shown clears destroyed, so from here on the body only drifts backward at
		// movetobackforce with control off.
		if(destroyed == true){
			control = false;
			destroyedObj.active = true;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			dist=0;
		}
		// Within 10 units of the wander point, a new one is picked inside a radius of 50 around
		// the world origin (not around the player, unlike Start), at the player's height.
		if(disttopoint < 10){
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		 if(destroyed == false){
			if(Player != null && recomporresisttimer == 0 && destroyed == false){
				dist = Vector3.Distance(myTransform.position, Player.position);
			}
			// The break check runs before the recovery countdown, so the refill and the first
			// decrement happen in the same step.
			if(resistencia < 0){
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if(recomporresisttimer > 0){
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// The countdown has just passed zero: the enemy faces a random heading, flees 50 units
			// that way using the scape timer, and regains control.
			if(recomporresisttimer < 0){
				float ScapeAngle = Random.Range(0,360);
				Vector3 ScapeAngleNow = transform.eulerAngles;
				ScapeAngleNow.y = ScapeAngle;
				transform.eulerAngles = ScapeAngleNow;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}
			if(invuneravel > 0){
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if(invuneravel < 0){
				invuneravel = 0;
			}
			// Each timer here counts down while positive and is clamped back to exactly zero,
			// because many checks below test for equality with zero.
			if(control == true){
				if(antecipationaction > 0) antecipationaction -= Time.deltaTime;
				if(antecipationaction < 0) antecipationaction = 0;
				if(inattacktimer > 0) inattacktimer -= Time.deltaTime;
				if(inattacktimer < 0) inattacktimer = 0;
				// Combo approach: the enemy walks forward and sweeps 11 short rays. The first hit
				// starts Punchs, which sets combotimer to 0 before its first yield, so the
				// negative-timer check below does not start a second one.
				if(invuneravel == 0 && combotimer > 0 ){
					combotimer -= Time.deltaTime;
					int z = 0;
					if(Player != null){
						posplayer = Player.position;
					}
					newdist= Vector3.Distance(transform.position, posplayer);
					if(z == 0){
						transform.Translate(Vector3.forward * Time.deltaTime * speed);
					}
					for (int i = 0; i < 11; i++) {
						Debug.DrawRay(targetray.position, ray* 1, Color.yellow);
						if(z == 0){
							if(Physics.Raycast(targetray.position, ray, out hit , 1, layermask.value)){
								StartCoroutine(Punchs());
								z = 1;
							}
							ray = stepAngle * ray;
						}
					}
					// No ray hit but the player is within 2 units, so a negative value forces the
					// strike in this same step through the next check.
					if(z == 0 && newdist<2 ){
						combotimer = -0.1f;
						z = 1;
					}
				}
				// Reached either through the forced -0.1 or by counting past zero, so a combo
				// always ends in Punchs.
				if(combotimer < 0){
					wait = 0;
					StartCoroutine(Punchs());
					combotimer = 0;
				}
				if(kiblasttimer > 0) kiblasttimer -= Time.deltaTime;
				if(kiblasttimer < 0) {
					atacando = false;
					kiblasttimer = 0;
				}
				// Dash: the enemy moves at dashspeed with rays of length raydist. A hit starts
				// AttackPunch, which zeroes dashtimer synchronously, just as Punchs does for the
				// combo.
				if(invuneravel == 0 && dashtimer > 0 ){
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					int x = 0;
					if(Player != null){
						posplayer = Player.position;
					}
					newdist= Vector3.Distance(transform.position, posplayer);
					for (int p = 0; p < 11; p++) {
						Debug.DrawRay(targetray.position, ray* raydist, Color.green);
						if(x == 0 && Physics.Raycast(targetray.position, ray, out hit , raydist, layermask.value)){
							StartCoroutine(AttackPunch());
							x = 1;
						}
						ray = stepAngle * ray;
						
					}
					if(x == 0 && newdist<2 ){
						dashtimer = -0.1f;
						x = 1;
					}
				}
				if(dashtimer < 0){
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine(AttackPunch());
					dashtimer = 0;
				}
				if(especialtimer > 0) especialtimer -= Time.deltaTime;
				if(especialtimer < 0) {
					atacando = false;
					especialtimer = 0;
				}
				// Set by a Fire contact; while above zero, all three turn-to-player blocks below
				// are skipped, so the random turn from that contact is not undone.
				if(rodaraocolidirTime > 0) rodaraocolidirTime -= Time.deltaTime;
				if(rodaraocolidirTime < 0) rodaraocolidirTime = 0;
				if(Berserker > 0) {
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if(Berserker < 0) Berserker = 0;
				// Steers toward poss, which is only assigned when recovery ends, so a scape
				// started from the close-range roll heads for whatever point poss last held.
				if(scapetimer > 0){
					dasheffectobj.active = true;
					transform.Translate(Vector3.forward * Time.deltaTime *dashspeed);
					Quaternion rotm = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotm, Time.deltaTime);
					scapetimer -= Time.deltaTime;
				}
				if(scapetimer < 0){
					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Leaving the ±25 square on x or z cancels the backward hop so it cannot carry the
				// enemy further out.
				if(transform.position.x > 25){
					jumpbacktimer = 0;
				}
				if(transform.position.z > 25){
					jumpbacktimer = 0;
				}
				if(transform.position.x < -25){
					jumpbacktimer = 0;
				}
				if(transform.position.z < -25){
					jumpbacktimer = 0;
				}
				if(jumpbacktimer > 0){
					jumpbacktimer -= Time.deltaTime;
					transform.Translate(-Vector3.forward  * Time.deltaTime * speed);
				}
				if(jumpbacktimer < 0){
					jumpbacktimer = 0;
				}
				// The speed is slide × 5 and decays as slide counts down; for example, slide = 1
				// starts at 5 units/s and eases to a stop over 1 s.
				if(slide > 0){
					if(combotimer == 0 || dashtimer == 0){
					transform.Translate(Vector3.forward * Time.deltaTime * slide * 5);
					slide-=Time.deltaTime;
				}
				}
				if(slide < 0){
					slide = 0;
					atacando = false;
				}
			}
			// Releases the wind-up latch once no attack is running and the wind-up has finished,
			// so a new approach can assign a fresh wind-up.
			if(atacando == false && atacipationactiontime <= 0 && wait > 0){
				atacipationactiontime = 0;
				wait = 0;
			}
			// Knockback runs outside the control check, so it still moves a staggered enemy; when
			// it ends it clears the EnemyAnimator hit flags.
			if(movetoback > 0){
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if(movetoback < 0){
				movetoback = 0;
				GetComponent<EnemyAnimator>().hit = false;
				GetComponent<EnemyAnimator>().hit1 = false;
				GetComponent<EnemyAnimator>().hitImpact = false;
			}
			// Close-range attacks (0 and 1) wander while the player is farther than distMin. The
			// turn blocks further down run later in the same step and pull the heading toward the
			// player.
			if(control == true && antecipationaction == 0){
				if(randomattack == 0 || randomattack ==1 ){
				if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0){
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					Quaternion rot1 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rot1, rot * Time.deltaTime);
				}
				}
				// Ranged attacks (2 and 3) react to a player closer than distMin with an equal
				// chance of fleeing, hopping back or starting a combo.
				if(randomattack == 2 || randomattack == 3){
					if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
						int rndjumpback = Random.Range(0,3);
						Debug.Log(rndjumpback);
						if(rndjumpback == 0)
						scapetimer = scapecooldown;
						if(rndjumpback == 1)
						jumpbacktimer = jumpbackcooldown;
						if(rndjumpback == 2){
							StartCoroutine(Combo());
							atacando = true;
						}
					}
					if(atacando == false && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
						transform.Translate(Vector3.forward * speed * Time.deltaTime);
						Quaternion rot2 = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rot2, rot * Time.deltaTime);
					}
				}
			}
			// Wind-up and launch. Attacks 0 and 1 arm inside distMin and attacks 2 and 3 arm
			// between 15 and 20 units. The launch is checked before the decrement below, so it
			// fires on the step after the wind-up goes negative; for example, 0.5 s with a 0.02 s
			// fixed step takes about 25 decrements.
			if(control == true && antecipationaction == 0){
				if(invuneravel == 0 && scapetimer == 0){
					if(randomattack == 0 || randomattack ==1 ){
						if(dist < distMin && inattacktimer == 0){
							if(wait ==0){
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					if(randomattack == 2 || randomattack ==3){
						if(dist > 15 && dist < 20 && inattacktimer == 0){
							if(wait ==0){
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
							}
							wait = 1;
						}
					}
					if(atacando == true && atacipationactiontime < 0){
						if(randomattack == 0 && combotimer == 0) {
							StartCoroutine(Combo());
						}
						if(randomattack == 1 && kiblasttimer == 0) {
							StartCoroutine(Kiblast());
						}
						if(randomattack == 2 && dashtimer == 0) {
							StartCoroutine(Dash());
						}
						if(randomattack == 3 && especialtimer == 0) {
							StartCoroutine(Especial());
						}
						atacipationactiontime = 0;
					}
				}
				if(atacipationactiontime > 0)atacipationactiontime-= Time.deltaTime;
			}
			// Turns toward the player at rotspeed when in range (distMax for 0 and 1, 20 for 2 and
			// 3) or during a wind-up, but only while no timed action is running.
			if(control == true){
				if(randomattack == 0 || randomattack ==1 ){
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax){
						Quaternion rot4 = default(Quaternion);
						if(Player != null) rot4 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rot4, rotspeed * Time.deltaTime);
					}	
				}
				if(randomattack == 2 || randomattack ==3 ){
					if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20){
						Quaternion rot5 = default(Quaternion);
						if(Player != null) rot5 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
						transform.rotation = Quaternion.Slerp(myTransform.rotation, rot5, rotspeed * Time.deltaTime);
					}	
				}
				if(atacando == false && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0){
					Quaternion rot3 = default(Quaternion);
					if(Player != null) rot3 = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rot3, rotspeed * Time.deltaTime);
				}
			}
		}
	}
	
	/// <summary>
	/// The hits counter locks out further damage from the same contact and is reset 0.05 s after
	/// the trigger that set it finishes, so an ImpulsePunch keeps it locked for about 1.05 s.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		// Only the call that raised hits resets it. For example, an ImpulseKiblast takes hits from
		// 0 to 1, and a second contact within 0.05 s records 1, adds nothing and leaves the reset
		// to the first call.
		int hitsAtStart = hits;
		// deadZoneCounted makes a DeadZone contact count only one defeat before the object is destroyed a
		// second later.
		if(colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted){
			deadZoneCounted = true;
			hits++;
			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
			Destroy (gameObject, 1);
		}
		// A Fire contact turns the enemy to a random heading within 50° either side of the
		// direction toward the world origin, then locks further turns for rodaraocolidirCooldown.
		if(rodaraocolidirTime == 0){
		if(colliderTrigger.tag == "Fire"){
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion hitrot = Quaternion.LookRotation(-transform.position , colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50,hitrot.eulerAngles.y + 50), transform.rotation.z);
		}
		}
		// The stun skips the invuneravel check; it costs one poise point and half the normal
		// knockback but no vida.
		if(Berserker == 0 && scapetimer == 0 && hits == 0){ 
			if(colliderTrigger.gameObject.name == "KiBlastStun"){
				resistencia-=1;
				hits ++;
				movetoback = movetobackcooldown[0]/2;
			}
		}
		if(invuneravel == 0){
			if(Berserker == 0 && scapetimer == 0 && hits == 0 ){ 
				if(colliderTrigger.gameObject.name == "ImpulsePunch"){
					// The control loss lasts for the whole 1 s wait. Because FixedUpdate wipes the
					// attack timers meanwhile, the enemy's own attack is cancelled, and the poise
					// loss and knockback only apply afterwards.
					control = false;
					vida-=1;
					hits ++;
					GetComponent<EnemyAnimator>().hit1 = true;
					yield return new WaitForSeconds(1);
					control = true;
					resistencia-=4;
					movetoback = movetobackcooldown[0];
				}

				if(colliderTrigger.gameObject.name == "ImpulseKiblast"){
					resistencia-=1;
					vida-=1;
					hits ++;
					GetComponent<EnemyAnimator>().hit = true;
					movetoback = movetobackcooldown[0];
				}
			}
			if(hits == 0){ 
				// The special hit ignores Berserker and an active scape. It cancels every attack
				// timer and uses the longer knockback at index 1.
				if(colliderTrigger.gameObject.name == "ImpulseEspecial"){
					dashtimer = 0;
					combotimer=0;
					especialtimer=0;
					kiblasttimer=0;
					scapetimer=0;
					dasheffectobj.active = false;
					Berserker = 0;
					atacando = false;
					resistencia-=4;
					vida-=1;
					hits ++;
					GetComponent<EnemyAnimator>().hitImpact = true;
					movetoback = movetobackcooldown[1];
				}
			}
		}
		yield return new WaitForSeconds(0.05f);
		if (hits > hitsAtStart) hits = 0;
	}
	/// <summary>
	/// The 1 s delay is the wind-up before the approach. FixedUpdate then advances combotimer, and
	/// inattacktimer of the same length blocks other movement.
	/// </summary>
	IEnumerator Combo(){
		yield return new WaitForSeconds(1);
		combotimer = combocooldown;
		inattacktimer= combotimer;
	}
	/// <summary>
	/// Shows four punch effects for 0.2 s each (0.8 s in total), then waits 0.5 s before releasing
	/// atacando and the latch; the body effect is hidden meanwhile.
	/// </summary>
	IEnumerator Punchs(){
		combotimer = 0;
		GetComponent<EnemyAnimator>().combo = true;
		int randanim = 0;
		if(control == true){
			if(invuneravel == 0){
				GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation);
				combo.transform.parent = transform;
			}
		}	
		for (int r = 0 ; r < 4; r++) {
			speedbody.active = false;
			if(r==0){
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if(r==1){
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if(r==2){
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			if(r==3){
				yield return new WaitForSeconds(0.1f);
				punchseffects[r].active = true;
			}
			yield return new WaitForSeconds(0.1f);
			punchseffects[r].active =false;
			Debug.Log(randanim);
		}
		speedbody.active = true;
		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds(0.5f);
		atacando= false;
		GetComponent<EnemyAnimator>().combo = false;
		wait = 0;
	}
	/// <summary>
	/// The projectile spawns only after the full cooldown, and only if the enemy still has control
	/// and is not invulnerable, so a stagger during the wait cancels it.
	/// </summary>
	IEnumerator Kiblast(){
		antecipationaction=antecipationactioncooldown;
		kiblasttimer = kiblastcooldown;
		inattacktimer= kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);
		if(control == true){
			if(invuneravel == 0){
				Instantiate(kiblastObj, target.transform.position, target.transform.rotation );
			}	
		}
		randomattack = Random.Range(0,4);
		wait = 0;
	}
	/// <summary>
	/// Spawns the special 1 s in, then waits out the rest so the coroutine lasts especialcooldown
	/// in total; Berserker protects the enemy meanwhile.
	/// </summary>
	IEnumerator Especial() {
		antecipationaction=antecipationactioncooldown;
		GetComponent<EnemyAnimator>().especial = true;
		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer= especialcooldown;
		yield return new WaitForSeconds(1);
		if(control == true){
			if(invuneravel == 0){
				Instantiate(especialObj, target.transform.position, target.transform.rotation);
			}	
		}
		yield return new WaitForSeconds(especialcooldown - 1);
		randomattack = Random.Range(0,4);
		GetComponent<EnemyAnimator>().especial = false;
		wait = 0;
	}
	/// <summary>
	/// After a 1 s wind-up it only arms the timers; the movement and the closing AttackPunch happen
	/// in FixedUpdate.
	/// </summary>
	IEnumerator Dash() {
		antecipationaction=antecipationactioncooldown;
		yield return new WaitForSeconds(1);
		Berserker = Berserkercooldown;
		dashtimer = dashcooldown;
		inattacktimer= dashcooldown;
	}
	/// <summary>
	/// Zeroing dashtimer before the first yield stops the negative-timer check in FixedUpdate from
	/// starting a second punch; after 0.5 s the dash state is cleared and a new attack is rolled.
	/// </summary>
	IEnumerator AttackPunch(){
		antecipationaction=antecipationactioncooldown;
		dashtimer = 0;
		GetComponent<EnemyAnimator>().powerPunch = true;
		if(control == true){
			if(invuneravel == 0){
				Instantiate(dashObj, target.transform.position, target.transform.rotation);
			}	
		}
		yield return new WaitForSeconds(0.5f);
		GetComponent<EnemyAnimator>().powerPunch = false;
		atacipationactiontime = 0;
		atacando= false;
		wait = 0;
		dasheffectobj.active = false;
		randomattack = Random.Range(0,4);
	}
	/// <summary>
	/// Called from FixedUpdate on every step while vida is at or below zero, not just once.
	/// </summary>
	void MenosVida(){
	}
}
