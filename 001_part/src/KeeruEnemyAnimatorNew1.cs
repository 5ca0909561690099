/*
 * Drives one enemy's behaviour in a Unity scene. A FixedUpdate loop runs down a set of float
 * timers, one per action, and uses them to choose movement, facing and attacks; it also mirrors
 * them to the Animator and to the sibling EnemyAnimator component. A timer at zero means that
 * action is idle. Start gives the enemy a random heading, picks randomattack from 0 to 3 and holds
 * control off for two seconds. Combo, Kiblast, Dash and Especial only load timers; FixedUpdate
 * then starts Punchs or AttackPunch when a probe ray hits or a timer runs out. OnTriggerEnter
 * applies damage, guard loss and knockback by collider tag or name, and a DeadZone fall adds to a
 * kill count kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KeeruEnemyAnimatorNew1 : MonoBehaviour {
    /// <summary>
    /// Gates AI decisions and the countdown of most action timers; while it is false FixedUpdate
    /// zeroes dash, combo, especial, escape and ki blast timers every step.
    /// </summary>
    public bool control;
    /// <summary>
    /// True from the start of an attack wind-up until the attack routine or its timer ends; while
    /// set, wandering is suppressed.
    /// </summary>
    public bool atacando;

	/// <summary>
	/// Hit points: each damaging trigger removes one, and once this reaches zero or below
	/// FixedUpdate marks the enemy destroyed.
	/// </summary>
	public int vida;

	public Transform Player;
	public Transform myTransform;
	public Animator anim;

	/// <summary>
	/// Seconds of guard-break invulnerability; while above zero the Impulse triggers are ignored,
	/// combo and dash movement pause, and atacando is cleared each step.
	/// </summary>
	public float invuneravel;
	public float invunecooldown;

	/// <summary>
	/// Guard points, refilled from resistenciavalue. With resistenciavalue 5, one ImpulsePunch (-4)
	/// and two ImpulseKiblast hits (-1 each) give -1, which is below zero and starts the stagger.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Stagger countdown: while it is positive control stays off and dist is not refreshed.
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

	/// <summary>
	/// Each *timer field counts down while above zero, and its *cooldown field is the duration
	/// written into it when that action starts.
	/// </summary>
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

	/// <summary>
	/// Knockback countdown: while positive the enemy slides backward at movetobackforce. Index 0 of
	/// movetobackcooldown is used for punch and ki blast hits (halved for KiBlastStun), and index 1
	/// for ImpulseEspecial, so the array needs at least two entries.
	/// </summary>
	public float movetoback;
	public float[] movetobackcooldown;
	public float movetobackforce;

	/// <summary>
	/// Set on touching a Fire trigger; until it runs down, further Fire turns and turning toward
	/// the player are blocked.
	/// </summary>
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;

	/// <summary>
	/// Attack wind-up countdown. atacipationactioncooldown is indexed by randomattack, so it needs
	/// four entries.
	/// </summary>
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;

	/// <summary>
	/// Set to 1 while the enemy stays in range after a wind-up began, so the wind-up is not
	/// restarted every step; cleared out of range and at the end of each attack routine.
	/// </summary>
	public int wait;
	public float waitreturn;

	/// <summary>
	/// Pause loaded by the attack routines; while positive, wandering and new wind-ups are skipped.
	/// It counts down only while control is true.
	/// </summary>
	public float antecipationaction;
	public float antecipationactioncooldown;

	/// <summary>
	/// Escape dash duration; the enemy runs at dashspeed while steering toward poss.
	/// </summary>
	public float scapetimer;
	public float scapecooldown;

	/// <summary>
	/// Backing-away duration; it is cut to zero once the enemy is outside ±25 on x or z.
	/// </summary>
	public float jumpbacktimer;
	public float jumpbackcooldown;

	/// <summary>
	/// Forward slide at slide*5 units per second, decaying by one per second; when it ends,
	/// atacando clears.
	/// </summary>
	public float slide;
	public float slidecooldown;

	/// <summary>
	/// While positive, invuneravel is held at zero and the KiBlastStun, ImpulsePunch and
	/// ImpulseKiblast triggers are ignored.
	/// </summary>
	public float Berserker;
	public float Berserkercooldown;

	public bool destroyed;
	public GameObject destroyedObj;

	/// <summary>
	/// Distance to the player, refreshed only when not staggered and held at 0 once destroyed.
	/// distMin is the attack range for types 0 and 1, and distMax is the range at which they turn
	/// to face the player.
	/// </summary>
	public float dist;
	public float distMax;
	public float distMin;

	/// <summary>
	/// Attack type: 0 combo, 1 ki blast, 2 dash, 3 especial. Types 0 and 1 wind up inside distMin,
	/// while 2 and 3 wind up only when dist is strictly between 15 and 20. It is rerolled at the
	/// end of each attack routine.
	/// </summary>
	public int randomattack;
	public LayerMask layermask;

	/// <summary>
	/// Rotating the probe direction by this 5° yaw ten times sweeps 11 rays from 0° to 50° off
	/// targetray.forward.
	/// </summary>
	public Quaternion stepAngle;

	public Vector3 InitialRotaion;

	public Vector3 poss;

	/// <summary>
	/// Wander target; a new one is chosen once the enemy is within 10 units of it.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;

	public float rot;

	public Vector3 posplayer;

	public float newdist;

	/// <summary>
	/// Needs four entries, one shown per punch of the combo.
	/// </summary>
	public GameObject []punchseffects;

	public GameObject speedbody;

	/// <summary>
	/// Kill count shared through the PlayerPrefs key InimigosMortos.
	/// </summary>
	public int inimigosmortos;

	public int hits;

	/// <summary>
	/// Set on entering a DeadZone; it stops the height clamp and rotation flattening and drives the
	/// fall animation in FixedUpdate.
	/// </summary>
	public bool caindo;

	public Vector3 caindoRotation;

	/// <summary>
	/// 0 until the first falling step latches 1 for a forward fall or 2 for a backward one.
	/// </summary>
	public int caidoDirection;

	public KeeruEnemyAnimatorNew1 ()
	{
		stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	}

	/// <summary>
	/// Runs as a coroutine: setup happens at once, and control is only granted after two seconds.
	/// </summary>
	public virtual IEnumerator Start () {
		Player = GameObject.FindGameObjectWithTag("Player").transform;
		InitialRotaion = transform.eulerAngles;

		InitialRotaion.y = Random.Range(0, 360);

		transform.eulerAngles = InitialRotaion;


		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;

		randomattack = Random.Range(0,4);

		// Initial wander point, up to 15 units from the player on x and z, at the player's height.
		pointtomove = new Vector3(Random.Range(Player.position.x-15,Player.position.x+15), Player.position.y, Random.Range(Player.position.z-15,Player.position.z+15));

		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		control = false;

		yield return new WaitForSeconds(2);

		control = true;
	}

	public virtual void FixedUpdate () {
		// EnemyAnimator.timers must have at least 11 entries; index 0 is not written here.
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
		anim.SetFloat("combotimer", combotimer);
		anim.SetFloat("dashtimer", dashtimer);
		anim.SetFloat("kiblasttimer", kiblasttimer);
		anim.SetFloat("especialtimer", especialtimer);
		anim.SetFloat("scapetimer", scapetimer);
		anim.SetFloat("recomporresisttimer", recomporresisttimer);

		anim.SetFloat("dist", dist);
		anim.SetFloat("movetoback", movetoback);
		anim.SetFloat("movetoback", movetoback);

		anim.SetFloat("jumpbacktimer", jumpbacktimer);
		// Re-read every step so that a count saved by another instance is not overwritten with a
		// stale value when this one adds to it.
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		// jumpbacktimer and movetoback are not cleared here, so knockback still plays while
		// control is off.
		if(!control){
			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

		myTransform = transform;

		disttopoint = Vector3.Distance(myTransform.position, pointtomove);

		if(!caindo){

			// Pins the enemy to height -1.53 on every step except while falling.
			float h = -1.53f;
			Vector3 v = transform.position;
			v.y = h;
			transform.position = v;

		}

		int q = 0;
		// Except while falling, zeroing the x and z quaternion components keeps only rotation about
		// the vertical axis.
		Quaternion t = transform.rotation;
		if(!caindo) t.z = q;
		transform.rotation = t;

		int a = 0;
		Quaternion b = transform.rotation;
		if(!caindo) b.x = a;
		transform.rotation = b;

		// Falling always removes control. The fall direction is latched on the first step: with no
		// knockback the enemy tilts toward caindoRotation.x and moves forward; with knockback or
		// when destroyed it tilts the other way and moves back.
		if(caindo){
			control = false;

			caindoRotation.y = transform.rotation.y;
			caindoRotation.z = transform.rotation.z;

			if(movetoback == 0){
				if(caidoDirection == 0)caidoDirection = 1;
				if(caidoDirection == 1){
					float forwardTilt = Mathf.Lerp(transform.eulerAngles.x, caindoRotation.x, Time.deltaTime*speed/2 );

					Vector3 v = transform.eulerAngles;
					v.x = forwardTilt;
					transform.eulerAngles = v;

					transform.Translate(Vector3.forward * Time.deltaTime * speed);
				}
			}
			if(movetoback > 0 || destroyed == true){
				if(caidoDirection == 0)caidoDirection = 2;
				if(caidoDirection == 2){
					// Holding movetoback at 1 keeps the knockback branch further down active, so
					// the backward slide at movetobackforce continues on top of this translate.
					movetoback = 1;
					float backwardTilt = Mathf.LerpAngle(transform.eulerAngles.x, -caindoRotation.x, Time.deltaTime*speed/2 );

					Vector3 v = transform.eulerAngles;
					v.x = backwardTilt;
					transform.eulerAngles = v;

					transform.Translate(Vector3.back * Time.deltaTime * speed);
				}
			}}

		Vector3 forward = targetray.forward;
		RaycastHit hitinfo = new RaycastHit ();

		if(vida <= 0){
			MenosVida();
			destroyed = true;
		}
		// A destroyed enemy keeps drifting backward every step, and dist stays 0.
		if(destroyed){
			control = false;
			destroyedObj.active = true;

			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);

			dist = 0;
		}

		if(disttopoint < 10){
			// The new point lies within 50 units of the world origin, not of the enemy; for
			// example (12, 30, -40) becomes (12, player y, -40).
			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}

		if(!destroyed) {

			if(Player != null)
			if(recomporresisttimer == 0 && !destroyed)
				dist = Vector3.Distance(myTransform.position, Player.position);

			// Guard break: stagger for resistenciacooldown seconds, refill the guard and start
			// invunecooldown seconds of invulnerability.
			if(resistencia < 0){
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}
			if(recomporresisttimer > 0){
				// The countdown lands below zero, and the next block ends the stagger in the same
				// step.
				recomporresisttimer -= Time.deltaTime;
				control = false;
			}
			// The stagger ends here. The enemy faces a random heading and escape-dashes toward a
			// point 50 units ahead along it. dist resumes updating once the timer is
			// back at zero.
			if(recomporresisttimer < 0){
				int i = Random.Range(0, 360);
				Vector3 yyy = transform.eulerAngles;
				yyy.y = i;
				transform.eulerAngles = yyy;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward*50;
				control = true;
			}

			if(invuneravel > 0){
				atacando = false;
				invuneravel -= Time.deltaTime;
			}
			if (invuneravel < 0) {
				invuneravel = 0;
			}

			// The timers inside this block only advance while control is true, so staggers and hit
			// pauses freeze them.
			if(control){
				if(antecipationaction > 0)
					antecipationaction -= Time.deltaTime;
				if(antecipationaction < 0)
					antecipationaction = 0;

			// Blocks wandering and new wind-ups while an attack is in progress.
			if(inattacktimer > 0)
				inattacktimer -= Time.deltaTime;
			if(inattacktimer < 0)
				inattacktimer = 0;

			// Combo charge: move forward at speed and sweep 1-unit rays. The first hit starts
			// Punchs, which zeroes combotimer at once, and the sweep stops rotating after it.
			if(invuneravel == 0)
			if(combotimer > 0){
				combotimer -= Time.deltaTime;

				int aa = 0;

				if(Player != null)
				posplayer = Player.position;

				newdist = Vector3.Distance(transform.position, posplayer);

				if(aa == 0)
					transform.Translate(Vector3.forward * Time.deltaTime * speed);

				for(int i = 0; i < 11; i ++){
					Debug.DrawRay(targetray.position, forward * 1, Color.yellow);

					if(aa == 0){
						if (Physics.Raycast(targetray.position, forward, out hitinfo, 1, layermask)){
							StartCoroutine(Punchs());
							aa = 1;
						}
						forward = stepAngle * forward;
					}
				}
				// No ray hit but within 2 units of the player: a negative timer makes the check
				// below start Punchs in this same step.
				if(aa == 0)
				if(newdist < 2){
					combotimer = -0.1f;
					aa = 1;
				}

			}
			// Below zero means the combo ran out or was cut short; Punchs plays whether or not
			// anything was hit.
			if(combotimer < 0){
				wait = 0;
				StartCoroutine(Punchs());
				combotimer = 0;
			}

			if(kiblasttimer > 0)
				kiblasttimer -= Time.deltaTime;
			if(kiblasttimer < 0){
				atacando = false;
				kiblasttimer = 0;
			}

			// Dash: move at dashspeed and sweep rays of length raydist. A hit starts AttackPunch,
			// which zeroes dashtimer immediately.
			if(invuneravel == 0)
			if(dashtimer > 0){
				dasheffectobj.active = true;
				dashtimer -= Time.deltaTime;

				transform.Translate(Vector3.forward * Time.deltaTime*dashspeed);

				int bb = 0;

				if(Player != null)
				posplayer = Player.position;

				newdist = Vector3.Distance(transform.position, posplayer);

				for(int i = 0; i < 11; i ++){
					Debug.DrawRay(targetray.position, forward * raydist, Color.green);

					if(bb == 0){
						if (Physics.Raycast(targetray.position, forward, out hitinfo, raydist, layermask)){
							StartCoroutine(AttackPunch());
							bb = 1;
						}
					}
					forward = stepAngle * forward;
				}

				if(bb == 0)
				if(newdist < 2){
					dashtimer = -0.1f;
					bb = 1;
				}
			}

			// Dash expired or cut short near the player: finish with the power punch.
			if(dashtimer < 0){
				dasheffectobj.active = false;
				wait = 0;
				StartCoroutine(AttackPunch());
				dashtimer = 0;
			}

			if(especialtimer > 0)
				especialtimer -= Time.deltaTime;
			if(especialtimer < 0){
				atacando = false;
				especialtimer = 0;
			}

			if(rodaraocolidirTime > 0)
				rodaraocolidirTime -= Time.deltaTime;
			if(rodaraocolidirTime < 0)
				rodaraocolidirTime = 0;

			if(Berserker > 0){
				invuneravel = 0;
				Berserker -= Time.deltaTime;
			}
			if(Berserker < 0)
				Berserker = 0;

			// The escape dash only advances while no other action timer is running; Slerp with
			// Time.deltaTime turns it gradually toward poss.
			if(scapetimer > 0)
			if(combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && kiblasttimer == 0)
			{
				dasheffectobj.active = true;

				transform.Translate(Vector3.forward * Time.deltaTime*dashspeed);
				Quaternion rotation = Quaternion.LookRotation(poss - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime);

				scapetimer -= Time.deltaTime;
			}
			if(scapetimer < 0){
				dasheffectobj.active = false;
				scapetimer = 0;
			}

			if(transform.position.x > 25)
				jumpbacktimer = 0;

			if(transform.position.z > 25)
				jumpbacktimer = 0;

			if(transform.position.x < -25)
				jumpbacktimer = 0;

			if(transform.position.z < -25)
				jumpbacktimer = 0;

			if(jumpbacktimer > 0){
				jumpbacktimer -= Time.deltaTime;
				transform.Translate(-Vector3.forward * Time.deltaTime*speed);
			}
			if(jumpbacktimer < 0)
				jumpbacktimer = 0;

			// Advances when either the combo or the dash timer is idle.
			if(slide > 0)
			if(combotimer == 0 || dashtimer == 0){
				transform.Translate(Vector3.forward * Time.deltaTime*slide*5);
				slide -= Time.deltaTime;
			}
			if(slide < 0)
			{
				slide = 0;
				atacando = false;
			}

			}

			// Runs regardless of control: once the wind-up has expired and no attack is active,
			// wait is released.
			if(!atacando){
				if(atacipationactiontime <= 0 && wait > 0){
					atacipationactiontime = 0;
					wait = 0;
				}
				if(atacipationactiontime <= 0)
				atacipationactiontime = 0;
			}

			// Knockback also runs without control; when it ends, the three EnemyAnimator hit flags
			// are cleared.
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

			if(control)
			if(antecipationaction == 0){

			// Types 0 and 1 wander toward pointtomove while farther than distMin.
			if(randomattack == 0 || randomattack == 1)
			if(!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0){
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, this.rot * Time.deltaTime);
			}

			if(randomattack == 2 || randomattack == 3){
				// Types 2 and 3 within distMin and fully idle choose at random between an escape
				// dash, a jump back or a melee combo.
				if(!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist > distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0 && combotimer == 0 && dashtimer == 0 && especialtimer == 0 && kiblasttimer == 0)
				{
					int i = 0;
					if(i == 0){
					int s = Random.Range(0,3);
					Debug.Log(s);

						if(s == 0)
							scapetimer = scapecooldown;

						if(s == 1)
							jumpbacktimer = jumpbackcooldown;

						if(s == 2){
							atacando = true;
							Combo();
						}

					i++;
					Debug.Log(i);
					}



				}

			// Types 2 and 3 wander the same way as 0 and 1 beyond distMin, but not while jumping
			// back.
			if(!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
					transform.Translate(Vector3.forward * speed * Time.deltaTime);
					Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, this.rot * Time.deltaTime);
				}
			}
			}

			if(control)
			if(antecipationaction == 0)
			{
				if(invuneravel == 0)
				if(scapetimer == 0)
				{
					if(atacipationactiontime == 0)
					if(randomattack == 0 || randomattack == 1)
					if(!(dist >= distMin)){
						Debug.Log("area1");
						if(inattacktimer == 0){
							if(wait == 0){
								atacipationactiontime = atacipationactioncooldown[randomattack];
								atacando = true;
								Debug.Log("area2");
							}
						wait = 1;
						Debug.Log("area3");
						}
					}else{
						wait = 0;
						atacando = false;
					}

					if(atacipationactiontime == 0)
						if(randomattack == 2 || randomattack == 3)
						if(!(dist <= 15) && !(dist >= 20)){
							Debug.Log("area1");
							if(inattacktimer == 0){
								if(wait == 0){
									atacipationactiontime = atacipationactioncooldown[randomattack];
									atacando = true;
									Debug.Log("area2");
								}
								wait = 1;
								Debug.Log("area3");
							}
						}else{
							wait = 0;
							atacando = false;
						}

					// The wind-up has passed below zero during the previous countdown. The chosen
					// attack starts only if no other action timer is running, and the wind-up is
					// reset to 0 either way.
					if(atacando)
					if(atacipationactiontime < 0 )
					{
						if(randomattack == 0)
							if(kiblasttimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && combotimer == 0)
							Combo();

						if(randomattack == 1)
							if(combotimer == 0 && dashtimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && kiblasttimer == 0)
							StartCoroutine(Kiblast());

						if(randomattack == 2)
							if(combotimer == 0 && kiblasttimer == 0 && especialtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && dashtimer == 0)
							StartCoroutine(Dash());

						if(randomattack == 3)
							if(combotimer == 0 && kiblasttimer == 0 && dashtimer == 0 && jumpbacktimer == 0 && scapetimer == 0 && especialtimer == 0)
							StartCoroutine(Especial());

						atacipationactiontime = 0;
					}
				}	

			// Counts down only while control is on and no anticipation pause is running.
			if(atacipationactiontime > 0)
			atacipationactiontime -= Time.deltaTime;

			}

			// Facing: types 0 and 1 turn toward the player within distMax, and types 2 and 3
			// within 20 units, when no charge, dash or escape is running.
			if(control)
			if(randomattack == 0 || randomattack == 1)
				if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= distMax)){
					Quaternion rotation = new Quaternion();
					if(Player != null)
				rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
				}

			if(control)
			if(randomattack == 2 || randomattack == 3)
				if(invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && !(dist >= 20)){
					Quaternion rotation = new Quaternion();
					if(Player != null)
				rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
				}

			// Also faces the player while a wind-up is counting down and atacando is clear.
			if(control)
				if(!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && !(atacipationactiontime <= 0)){
					Quaternion rotation = new Quaternion();
					if(Player != null)
				rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
				}
		}

	}

	/// <summary>
	/// Unity runs this as a coroutine, so hit handling can pause with yields.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger) {
		int hitsAtEntry = hits;
		// caindo keeps one fall from counting twice.
		if(colliderTrigger.gameObject.tag == "DeadZone" && !caindo){

			hits++;

			inimigosmortos++;
			PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);

			caindo = true;

			// The object is removed after one second, while the kill is saved at once.
			Destroy(this.gameObject,1);
		}
		if(rodaraocolidirTime == 0)
		if(colliderTrigger.tag == "Fire"){
			rodaraocolidirTime = rodaraocolidirCooldown;
			// hitrot looks from the enemy toward the world origin; the new yaw is a random angle
			// within 50° either side of it.
			Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
		}

		// KiBlastStun ignores invuneravel. It costs one guard point and starts half the standard
		// knockback; for example, a movetobackcooldown[0] of 0.6 gives 0.3 s.
		if(Berserker == 0 && scapetimer == 0)
		if(hits == 0)
			if (colliderTrigger.gameObject.name == "KiBlastStun") {

			resistencia--;
			hits++;
				movetoback = movetobackcooldown[0]/2;
			}

		if(invuneravel == 0)
		{
			if(Berserker == 0 && scapetimer == 0)
			if(hits == 0)
			if ( colliderTrigger.gameObject.name == "ImpulsePunch") {
				control = false;

					vida--;
					hits++;

					GetComponent<EnemyAnimator>().hit1 = true;

					yield return new WaitForSeconds(1);

					control = true;

					resistencia -= 4;

				movetoback = movetobackcooldown[0];
			}

			if(Berserker == 0 && scapetimer == 0)
			if(hits == 0)
				if (colliderTrigger.gameObject.name == "ImpulseKiblast") {
				resistencia--;
					vida--;
					hits++;

				GetComponent<EnemyAnimator>().hit = true;

				movetoback = movetobackcooldown[0];
			}

			// Not gated by Berserker or scapetimer: it cancels every running attack and the
			// berserk state, costs 4 guard points and one life, and uses the longer knockback at
			// index 1.
			if(hits == 0)
				if (colliderTrigger.gameObject.name == "ImpulseEspecial") {

				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;

				dasheffectobj.active = false;

					Berserker = 0;
					atacando = false;

					resistencia -= 4;
					vida--;
					hits++;

				GetComponent<EnemyAnimator>().hitImpact = true;

				movetoback = movetobackcooldown[1];
			}

		}

		// Each effect sets hits to 1. The trigger that set it clears it after 0.05 s, so only one
		// hit registers per short window.
		yield return new WaitForSeconds(0.05f);

		if (hits > hitsAtEntry) hits = 0;
	}

	/// <summary>
	/// Setting inattacktimer to the same duration pauses wandering and new wind-ups for the whole
	/// charge.
	/// </summary>
	public virtual void Combo () {

		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Zeroes combotimer first so FixedUpdate stops the charge. It then spawns comboObj as a child
	/// so it follows the enemy, and shows the four punch effects, each after a 0.1 s gap for 0.1 s
	/// (0.8 s in all). After that it rerolls randomattack and releases the attack 0.5 s later.
	/// </summary>
	public virtual IEnumerator Punchs () {

		combotimer = 0;

		GetComponent<EnemyAnimator>().combo = true;

		int randanim = 0;

			if(control && invuneravel == 0){
				GameObject combo = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = this.transform;
			}

			for(int i = 0; i < 4; i ++){
			speedbody.active = false;
			if(i == 0){
				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			if(i == 1){

				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			if(i == 2){

				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}
			if(i == 3){

				yield return new WaitForSeconds(0.1f);
				punchseffects[i].active = true;
			}

			yield return new WaitForSeconds(0.1f);
			punchseffects[i].active = false;
				Debug.Log(randanim);
		}

		speedbody.active = true;
			randomattack = Random.Range(0,4);
			yield return new WaitForSeconds(0.5f);

			atacando = false;

		GetComponent<EnemyAnimator>().combo = false;

			wait = 0;
		yield break;
	}

	/// <summary>
	/// The projectile spawns only after kiblastcooldown seconds, at about the time kiblasttimer
	/// expires and clears atacando.
	/// </summary>
	public virtual IEnumerator Kiblast () {

		antecipationaction = antecipationactioncooldown;

		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;
		yield return new WaitForSeconds(kiblastcooldown);

		if(control && invuneravel == 0)
		Instantiate(kiblastObj, target.transform.position, target.transform.rotation);

		randomattack = Random.Range(0,4);

		wait = 0;

		yield break;
	}

	/// <summary>
	/// Berserk and the especial timer start at once. The effect spawns after 1 s, and the animator
	/// flag clears after especialcooldown-2 more seconds; for example, with 5 it stays on for 1 + 3
	/// = 4 s.
	/// </summary>
	public virtual IEnumerator Especial () {

		antecipationaction = antecipationactioncooldown;

		GetComponent<EnemyAnimator>().especial = true;

		Berserker = Berserkercooldown;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;
		yield return new WaitForSeconds(1);

		if(control && invuneravel == 0)
		Instantiate(especialObj, target.transform.position, target.transform.rotation);

		yield return new WaitForSeconds(especialcooldown-2);

		randomattack = Random.Range(0,4);

		GetComponent<EnemyAnimator>().especial = false;

		wait = 0;

		yield break;
	}

	/// <summary>
	/// After a 1 s wind-up it only loads the dash timers and berserk; FixedUpdate moves the enemy
	/// and ends the dash with AttackPunch.
	/// </summary>
	public virtual IEnumerator Dash () {
		antecipationaction = antecipationactioncooldown;
		yield return new WaitForSeconds(1);

		Berserker = Berserkercooldown;

		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;

		yield break;
	}

	/// <summary>
	/// Zeroing dashtimer first stops the dash movement; the power-punch flag stays on for 0.5 s
	/// before the attack state is released and randomattack is rerolled.
	/// </summary>
	public virtual IEnumerator AttackPunch () {

		antecipationaction = antecipationactioncooldown;

		dashtimer = 0;

		GetComponent<EnemyAnimator>().powerPunch = true;

		if(control && invuneravel == 0)
		Instantiate(dashObj, target.transform.position, target.transform.rotation);

		yield return new WaitForSeconds(0.5f);

		GetComponent<EnemyAnimator>().powerPunch = false;

		atacipationactiontime = 0;
		atacando = false;

		wait = 0;

		dasheffectobj.active = false;

		randomattack = Random.Range(0,4);

		yield break;
	}

	public virtual void MenosVida () {

	}

	public virtual void Main () {
	}
}
