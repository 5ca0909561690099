/*
 * Drives a melee enemy that wanders near the player, winds up and launches one of four attacks
 * chosen at random, takes hits from named triggers and staggers when its resistance runs out.
 * Start keeps control off for two seconds. FixedUpdate then counts down the timer fields: a
 * positive timer means its action is running, and for most timers crossing below zero runs a
 * one-time end step before the timer is clamped back to zero. The attack coroutines arm those
 * timers, spawn prefabs and set flags on a sibling EnemyAnimator, while FixedUpdate does the
 * moving and ray hit detection. OnTriggerEnter changes health, resistance and knockback, and its
 * hits counter lets only one damaging trigger land per short window.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZamasuEnemyAnimator : MonoBehaviour {

	//bolleano
	public bool control;
	public bool atacando;

	//int
	public int vida;

	//obvj
	public Transform Player;
	public Transform myTransform;

	public Animator anim;

	//float
	public float invuneravel;
	/// <summary>
	/// Seconds of invulnerability left; while above zero it blocks damage from the Impulse
	/// triggers, pauses the combo and dash chases and keeps atacando false.
	/// </summary>
	public float invunecooldown;
	/// <summary>
	/// Poise pool that refills to resistenciavalue after a stagger. Example with resistenciavalue
	/// 5: an ImpulsePunch leaves 1, two KiBlastStun hits leave -1, and the next step starts the
	/// stagger.
	/// </summary>
	public int resistencia;
	public int resistenciavalue;
	/// <summary>
	/// Stagger countdown; while positive control is off and dist is not refreshed.
	/// </summary>
	public float recomporresisttimer;
	public float resistenciacooldown;

	public float speed;
	public float rotspeed;
	[Space(10)]
	public float dashspeed;
	//alvo
	public GameObject target;
	public Transform targetray;
	//alcance
	public float raydist;

	//cooldowns 
	public float inattacktimer;
	public float combotimer;
	public float combocooldown;
    public GameObject comboObj;
    [Space(10)]
	public float dashtimer;
	public float dashcooldown;
    public GameObject dashObj;
    public GameObject dasheffectobj;
    [Space(10)]
    public float kiblasttimer;
    public float kiblastcooldown;
    public GameObject kiblastObj;
    [Space(10)]
    public float especialtimer;
	public float especialcooldown;
    public GameObject especialObj;
    public GameObject[] especialObjAnim;
    [Space(10)]
    public float movetoback;
    public float[] movetobackcooldown;
    public float movetobackforce;
    /// <summary>
    /// Cooldown after a Fire turn; while positive no new Fire turn happens and the enemy does not
    /// turn toward the player.
    /// </summary>
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    [Space(10)]
    public float atacipationactiontime;
    public float[] atacipationactioncooldown;
    /// <summary>
    /// Set to 1 once a wind-up is armed so it is not re-armed every step; the attack coroutines set
    /// it back to 0.
    /// </summary>
    public int wait;
    /// <summary>
    /// Set by the attack coroutines; while above zero, wandering, the close-range reaction and the
    /// wind-up logic are skipped.
    /// </summary>
    public float antecipationaction;
    public float antecipationactioncooldown;
    [Space(10)]
    public float scapetimer;
    public float scapecooldown;
    public float jumpbacktimer;
    public float jumpbackcooldown;
    public float slide;
    public float slidecooldown;
    [Space(10)]
    public float Berserker;
    public float Berserkercooldown;
	[Space(10)]
	public bool destroyed;
	public GameObject destroyedObj;

	//distacia do alvo
	public float dist;
	public float distMax;
	public float distMin;
	//rando move
	public int randomattack;

	[Space(10)]
	public LayerMask layermask;


	/// <summary>
	/// Each sweep step turns the ray 5 degrees around the up axis, so 11 rays span 50 degrees to
	/// one side of targetray.forward.
	/// </summary>
	public Quaternion stepAngle= Quaternion.AngleAxis(5,Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 poss;
	/// <summary>
	/// Wander target, replaced once the enemy comes within 10 units of it.
	/// </summary>
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;
	public Vector3 posplayer;
	public float newdist;

	public GameObject[] punchseffects;
	public GameObject speedbody;

    /// <summary>
    /// Kill counter mirrored from the InimigosMortos PlayerPrefs key, re-read every physics step
    /// and written back when a dead zone is entered.
    /// </summary>
    public int inimigosmortos;
    public int hits;
    /// <summary>
    /// Makes repeated dead zone entries count only one kill.
    /// </summary>
    private bool deadZoneCounted;


	// Use this for initialization
	public virtual IEnumerator Start () {

		Player = GameObject.FindGameObjectWithTag("Player").transform;

		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = Random.Range (0,360);
		transform.eulerAngles = InitialRotaion;

		resistencia = resistenciavalue;

		destroyedObj.active = false;

		dasheffectobj.active = false;

		randomattack = Random.Range(0,4);

		pointtomove = new Vector3( Random.Range(Player.position.x - 15,
		Player.position.x + 15),

		Player.position.y,
		Random.Range(Player.position.z - 15,
		Player.position.z + 15));

        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

		control = false;
		yield return new WaitForSeconds(2);
		control = true;
	}

	public virtual void  FixedUpdate () {
        // Copies the timers and dist into the sibling EnemyAnimator every step; indices 1 to 10
        // are written, so that array needs at least 11 entries.
        GetComponent<global::EnemyAnimator>().timers[1] = combotimer;
        GetComponent<global::EnemyAnimator>().timers[2] = dashtimer;
        GetComponent<global::EnemyAnimator>().timers[3] = kiblasttimer;
        GetComponent<global::EnemyAnimator>().timers[4] = especialtimer;
        GetComponent<global::EnemyAnimator>().timers[5] = scapetimer;
        GetComponent<global::EnemyAnimator>().timers[6] = recomporresisttimer;
        GetComponent<global::EnemyAnimator>().timers[7] = dist;
        GetComponent<global::EnemyAnimator>().timers[8] = movetoback;
        GetComponent<global::EnemyAnimator>().timers[9] = movetoback;
        GetComponent<global::EnemyAnimator>().timers[10] = jumpbacktimer;
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");


		// Without control no attack may stay armed, so the attack timers are cleared.
		if (!control){

			dashtimer = 0;
			combotimer = 0;
			especialtimer = 0;
			scapetimer = 0;
			kiblasttimer = 0;
			atacando = false;
		}

		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position,pointtomove);
	    Vector3 pos = transform.position;
			// Pins the height to -1.53 and zeroes the x and z components of the rotation
			// quaternion, leaving only its y and w parts.
			pos.y = -1.53f;
			transform.position = pos;
		transform.rotation = transform.rotation;
			float ct = 0;
			transform.rotation= new Quaternion(transform.rotation.x, transform.rotation.y, ct, transform.rotation.w);
			transform.rotation = new Quaternion (0, transform.rotation.y, transform.rotation.z, transform.rotation.w);
			// First ray direction for the sweeps below; each sweep rotates it in place.
			Vector3 dir = targetray.forward;

			RaycastHit hit = new RaycastHit();


		// MenosVida is called on every step while vida stays at or below zero, not just once.
		if(vida <= 0){
			MenosVida();
			destroyed = true;
		}

		if (destroyed){

			control = false;
			destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);

			dist = 0;
		}

		// The new wander point lies within 50 units of the world origin at the player's height,
		// not around the player.
		if ( disttopoint<10){

			pointtomove = Random.insideUnitSphere * 50;
			pointtomove.y = Player.position.y;
		}
		if(!destroyed ){

			if (Player != null && recomporresisttimer == 0 && !destroyed) {

				dist = Vector3.Distance (myTransform.position, Player.position);
			}

			// Starts a stagger: control is off for resistenciacooldown seconds, resistance refills
			// and invulnerability begins.
			if (resistencia<0){
			    Debug.Log ("aaaaaa");
				recomporresisttimer = resistenciacooldown;
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

			if (recomporresisttimer > 0){

				recomporresisttimer -= Time.deltaTime;
				control = false;
			}

			// On the step the recovery timer crosses zero, the enemy faces a random direction,
			// starts an escape dash toward a point 50 units ahead and gets control back.
			if (recomporresisttimer < 0){

				int r = Random.Range(0,360);
				Vector3 get = transform.eulerAngles;
				get.y = r;
				transform.eulerAngles = get;
				scapetimer = scapecooldown;
				recomporresisttimer = 0;
				poss = transform.position + transform.forward * 50;
				control = true;
			}


			if(invuneravel > 0){
				atacando = false;
			invuneravel -= Time.deltaTime;
			}

			if (invuneravel < 0){
				invuneravel = 0;
			}

			if(control){


				if (antecipationaction >0){

					antecipationaction -= Time.deltaTime;
				}

				if (antecipationaction <0){

					antecipationaction = 0;
				}

				////// timers
				//combo
				if (inattacktimer > 0){
				inattacktimer -= Time.deltaTime;
				}

				if (inattacktimer < 0){
				inattacktimer = 0;
				}
				//combo
				if (invuneravel == 0 && combotimer > 0){

				// Combo chase: the enemy walks forward and sweeps 11 rays one unit long. The first
				// ray that hits layermask starts Punchs and stops further ray checks this step,
				// and tp keeps more punches from chaining.
				combotimer -= Time.deltaTime;
						int tp = 0;
					if (Player !=null) posplayer = Player.position;

					newdist = Vector3.Distance(transform.position, posplayer);

				if (tp == 0)transform.Translate (Vector3.forward * Time.deltaTime * speed );

				for(int i = 0; i < 11; i++) {
									Debug.DrawRay(targetray.position, dir * 1, Color.yellow);
									if (tp == 0){
								if (Physics.Raycast(targetray.position, dir * 1,out hit, 1, layermask))
								{ StartCoroutine (Punchs());
									tp = 1;
							}
		
										dir = stepAngle * dir;
									}
						}
					// No ray hit but within 2 units of the player: the negative timer makes the
					// block below start Punchs this same step and reset the timer.
					if (tp == 0 && newdist <2){
					combotimer = -0.1f;
					tp = 1;
					}
				}

				if (combotimer < 0){
					wait = 0;
					StartCoroutine(Punchs());
				combotimer = 0;
				}



				//kiblast
				if (kiblasttimer > 0){
				kiblasttimer -= Time.deltaTime;
				}

				// Ki blast and special timers only mark their attack's duration; crossing below
				// zero ends atacando.
				if (kiblasttimer < 0){
					
					atacando = false;
					kiblasttimer = 0;
				}


				//dash
				if (invuneravel == 0 && dashtimer > 0){	

					// Dash uses the same sweep as the combo, but with rays raydist long and
					// dashspeed movement; a hit, or getting within 2 units, starts AttackPunch.
					dasheffectobj.active = true;
					dashtimer -= Time.deltaTime;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);

					int t = 0;

					if ( Player !=null) posplayer = Player.position;
					newdist = Vector3.Distance(transform.position, posplayer);
					for(int i = 0; i < 11; i++) {
						Debug.DrawRay(targetray.position, dir * raydist, Color.green);
						if (t == 0 && Physics.Raycast(targetray.position, dir * raydist,out hit, raydist, layermask))
								{  StartCoroutine (AttackPunch());
									t = 1;
							}
						dir = stepAngle * dir;

					}

					if (t == 0 && newdist <2){
					dashtimer = -0.1f;
					t = 1;
					}
				}

				if (dashtimer < 0){
					dasheffectobj.active = false;
					wait = 0;
					StartCoroutine( AttackPunch());
					dashtimer = 0;
				}

				//especial
				if (especialtimer > 0){
					especialtimer -= Time.deltaTime;
				}

				if (especialtimer < 0){

					atacando = false;
					especialtimer = 0;
				}

				if (rodaraocolidirTime >0){
					rodaraocolidirTime -= Time.deltaTime;
				}
				if (rodaraocolidirTime < 0){
					rodaraocolidirTime = 0;
				}

				// Berserk overrides invulnerability for as long as it runs.
				if (Berserker >0){
					invuneravel = 0;
					Berserker -= Time.deltaTime;
				}
				if (Berserker < 0){
					
					Berserker = 0;
				}



				// Escape dash: moves forward while steering slowly toward poss.
				if (scapetimer > 0){

					dasheffectobj.active = true;
					transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
					Quaternion rotationqt = Quaternion.LookRotation(poss - myTransform.position,transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotationqt, Time.deltaTime);

					scapetimer -= Time.deltaTime;

				}

				if (scapetimer < 0){

					dasheffectobj.active = false;
					scapetimer = 0;
				}
				// Leaving the square from -25 to 25 on x or z cancels the jump back, so it does
				// not carry the enemy further out.
				if (transform.position.x > 25){
					jumpbacktimer = 0;
				}
				if (transform.position.z > 25){
					jumpbacktimer = 0;
				}
				if (transform.position.x < -25){
					jumpbacktimer = 0;
				}
				if (transform.position.z < -25){
					jumpbacktimer = 0;
				}
				if (jumpbacktimer > 0){
					jumpbacktimer -= Time.deltaTime;
					transform.Translate (-Vector3.forward * Time.deltaTime * speed);
				}

				if (jumpbacktimer < 0){

					jumpbacktimer = 0;
				}

				// slide is only counted down here; the forward push is five times its remaining
				// value, so the push fades as it runs out.
				if (slide > 0){
				if (combotimer  == 0 || dashtimer == 0){
						transform.Translate (Vector3.forward * Time.deltaTime * slide * 5);
						slide -= Time.deltaTime;
					}
				}

				if (slide < 0){
					slide = 0;
					atacando = false;
				}
			}


			// Once nothing is attacking and the wind-up is spent, wait is released so a new
			// wind-up can be armed.
			if (!atacando && atacipationactiontime <= 0 && wait > 0){

				atacipationactiontime = 0;
				wait = 0;
			}

			// Knockback sits outside the control check, so it still applies during stagger.
			if (movetoback > 0){

				movetoback -= Time.deltaTime;
				transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
			}

			// When knockback ends, the hit flags on EnemyAnimator are cleared.
			if (movetoback < 0){

				movetoback = 0;

					GetComponent<global::EnemyAnimator>().hit = false;
					GetComponent<global::EnemyAnimator>().hit1 = false;
					GetComponent<global::EnemyAnimator>().hitImpact = false;
				}

			if(control){
			if(antecipationaction == 0){

			// Types 0 and 1 walk toward the wander point while they are farther than distMin and
			// free.
			if(randomattack == 0 || randomattack == 1)if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0 && slide == 0  ){

					transform.Translate (Vector3.forward * speed * Time.deltaTime);
					Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, this.rot * Time.deltaTime);
				}

				if(randomattack == 2 || randomattack == 3){

				// Close up, types 2 and 3 pick one of three reactions at random: escape dash, jump
				// back or combo.
				if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist < distMin && scapetimer == 0&& jumpbacktimer == 0 && slide == 0 ){

					int rj = Random.Range(0,3);
					Debug.Log (rj);

					if (rj == 0)scapetimer = scapecooldown;
					if (rj == 1)jumpbacktimer = jumpbackcooldown;
					if (rj == 2){

					StartCoroutine (Combo());
					atacando = true;
					}
				}
				if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0&& jumpbacktimer == 0 && slide == 0 ){

						transform.Translate (Vector3.forward * speed * Time.deltaTime);
					Quaternion rotation = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, this.rot * Time.deltaTime);
					}
				}
				}
			}



			if(control){

			if(antecipationaction == 0){
			if (invuneravel == 0 && scapetimer == 0){
			// Wind-up arming: melee types arm inside distMin, ranged types between 15 and 20
			// units. wait keeps the first value, so the countdown does not restart every step.
			if(randomattack == 0 || randomattack == 1) if (dist < distMin && inattacktimer == 0 ){
					if (wait == 0){
					atacipationactiontime = atacipationactioncooldown[randomattack];
					atacando = true;
					}
				wait = 1;
			}
				if(randomattack == 2 || randomattack == 3) if (dist > 15 && dist < 20 && inattacktimer == 0 ){
						if (wait == 0){
						atacipationactiontime = atacipationactioncooldown[randomattack];
						atacando = true;
						}
						wait = 1;
					}
					// The wind-up is counted down after this check, so the attack starts on the
					// step after the timer goes negative, and only if that attack's own timer is
					// idle.
					if (atacando && atacipationactiontime < 0){
						if (randomattack == 0 && combotimer == 0) StartCoroutine( Combo ());
						if (randomattack == 1 && kiblasttimer == 0) StartCoroutine( Kiblast ());
						if (randomattack == 2 && dashtimer == 0) StartCoroutine( Dash ());
						if (randomattack == 3 && especialtimer == 0) StartCoroutine( Especial ());
						atacipationactiontime = 0;
					}
				}
				if (atacipationactiontime > 0){
					atacipationactiontime -= Time.deltaTime;
				}
			}
				if(control){

					// Face the player when idle and within engage range: distMax for types 0 and
					// 1, 20 units for types 2 and 3.
					if(randomattack == 0 || randomattack == 1)if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax ){
				if (Player != null)
				{
					Quaternion rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
					transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
				}

			}
						if(randomattack == 2 || randomattack == 3)if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < 20 ){
						if (Player != null)
						{
							Quaternion rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
						}
					
					}
					if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0){
						if (Player != null)
						{
							Quaternion rotation = Quaternion.LookRotation(Player.position - myTransform.position, transform.up * Time.deltaTime);
							transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rotspeed * Time.deltaTime);
						}
					}
				}


			}
		}




	
	}

	/// <summary>
	/// Runs as a coroutine so the punch hit can pause. hitsAtStart makes only the call that raised
	/// hits reset it after the short wait, so one damaging trigger is taken per window.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
	{
		int hitsAtStart = hits;


		// Entering a dead zone adds one kill, saves the count and destroys the enemy one second
		// later.
		if (colliderTrigger.gameObject.tag == "DeadZone" && !deadZoneCounted)
		{
			deadZoneCounted = true;
			hits = hits+1;
            inimigosmortos = inimigosmortos+1 ;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos) ;
			Destroy (gameObject, 1);
		}

		// A Fire trigger sets a random yaw within 50 degrees of hitrot's yaw, at most once per
		// rodaraocolidirCooldown.
		if (rodaraocolidirTime == 0 ){
			if(colliderTrigger.tag=="Fire"){

				rodaraocolidirTime = rodaraocolidirCooldown;
                Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
                transform.rotation = Quaternion.Euler(transform.rotation.x,  Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);

			}
		}

		// Stun: costs one resistance point and gives half the normal knockback, with no health
		// loss.
		if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun"){

			resistencia -- ;
			hits = hits + 1;
			movetoback = movetobackcooldown[0]/2;


		}




		if (invuneravel == 0)
		{
	
			// Punch: control is off for one second before resistance drops by 4 and knockback
			// starts. hits stays 1 through that second, so no other damage lands for about 1.05
			// seconds.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch"){
				control = false;

				vida = vida -1 ;
				hits = hits + 1;

				GetComponent<global::EnemyAnimator>().hit1 = true;
				yield return new WaitForSeconds (1);
				control = true;
				resistencia -= 4;
				movetoback = movetobackcooldown[0];
			}

			// Ki blast hit: costs one health and one resistance point with normal knockback and no
			// loss of control.
			if (Berserker == 0 && scapetimer == 0 && hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast"){
				resistencia --;
				vida = vida -1 ;
				hits = hits + 1;
				GetComponent<global::EnemyAnimator>().hit = true;
				movetoback = movetobackcooldown[0];
			}

			// The special hit ignores Berserker and escape, cancels every running attack and the
			// escape dash, and uses the knockback in movetobackcooldown[1].
			if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial"){

				dashtimer = 0;
				combotimer = 0;
				especialtimer = 0;
				kiblasttimer = 0;
				scapetimer = 0;
				dasheffectobj.active = false;
				Berserker = 0;
				atacando = false;

			    resistencia -= 4;
				vida = vida -1 ;
				hits = hits + 1;
				GetComponent<global::EnemyAnimator>().hitImpact = true;
				movetoback = movetobackcooldown[1];
			}

		}

		yield return new WaitForSeconds (0.05f);
		if (hits > hitsAtStart) hits = 0;

	}


	/// <summary>
	/// After a one second delay, combotimer and inattacktimer both get combocooldown; FixedUpdate
	/// then runs the chase until a ray hit or closeness calls Punchs.
	/// </summary>
	public virtual IEnumerator Combo(){
		
yield return new WaitForSeconds(1);
		combotimer = combocooldown;
	inattacktimer = combotimer;

	}

	/// <summary>
	/// Clearing combotimer ends the chase. Each of the four punch effects shows for 0.1 seconds
	/// after a 0.1 second delay, about 0.8 seconds in all. After 0.5 more seconds atacando and wait
	/// are released. punchseffects needs four entries.
	/// </summary>
	public virtual IEnumerator Punchs(){

		combotimer = 0;
		GetComponent<global::EnemyAnimator>().combo = true;

		int randanim = 0;
		if (control && invuneravel == 0){

			// Parented to the enemy so the combo object moves with it.
			GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation) as GameObject;
			combo.transform.parent = transform;
		}

		for (int r = 0;r<4;r++){

			speedbody.active = false;
			if (r == 0 ){ yield return new WaitForSeconds (0.1f);
			punchseffects[r].active = true; }
			if (r == 1 ){ yield return new WaitForSeconds (0.1f);
			punchseffects[r].active = true; }
			if (r == 2 ){ yield return new WaitForSeconds (0.1f);
			punchseffects[r].active = true; }
			if (r == 3 ){ yield return new WaitForSeconds (0.1f);
			punchseffects[r].active = true; }
			yield return new WaitForSeconds (0.1f);
			punchseffects[r].active = false;
			Debug.Log (randanim);
		}



		speedbody.active = true;

		randomattack = Random.Range(0,4);
		yield return new WaitForSeconds (0.5f);
		atacando = false;
		GetComponent<global::EnemyAnimator>().combo = false;
		wait = 0;
	}
	/// <summary>
	/// Blocks movement and wind-up through antecipationaction, then spawns the ki blast at target
	/// after kiblastcooldown seconds if control is on and the enemy is not invulnerable; the
	/// kiblasttimer set here ends atacando when it runs out.
	/// </summary>
	public virtual IEnumerator Kiblast(){
		antecipationaction = antecipationactioncooldown;
	kiblasttimer = kiblastcooldown ;
	inattacktimer = kiblastcooldown ;
	yield return new WaitForSeconds(kiblastcooldown);
	if (control && invuneravel == 0)Instantiate(kiblastObj,target.transform.position, target.transform.rotation);
	randomattack = Random.Range(0,4);
		wait = 0;
	}

	/// <summary>
	/// Starts Berserker, spawns especialObj 1.3 seconds in, hides the two animation objects one
	/// second later and then picks a new attack type; especialObjAnim needs two entries.
	/// </summary>
	public virtual IEnumerator Especial(){
		antecipationaction = antecipationactioncooldown;
		GetComponent<global::EnemyAnimator>().especial = true;
		especialObjAnim[0].active = true;
		especialObjAnim[1].active = true;
Berserker = Berserkercooldown;

	especialtimer = especialcooldown;
	inattacktimer = especialcooldown;
	yield return new WaitForSeconds(1.3f);
	if (control && invuneravel == 0)Instantiate(especialObj, target.transform.position, target.transform.rotation);
	yield return new WaitForSeconds(1);
		especialObjAnim[0].active = false;
		especialObjAnim[1].active = false;

	randomattack = Random.Range(0,4);
		GetComponent<global::EnemyAnimator>().especial = false;
		wait = 0;
	}
	/// <summary>
	/// After a one second delay, arms Berserker and dashtimer; FixedUpdate then runs the dash until
	/// AttackPunch ends it.
	/// </summary>
	public virtual IEnumerator Dash(){

	antecipationaction = antecipationactioncooldown;
	yield return new WaitForSeconds(1);
	Berserker = Berserkercooldown;
	dashtimer = dashcooldown;
	inattacktimer = dashcooldown;

	}

	/// <summary>
	/// Finishes a dash: clearing dashtimer stops it and the dash object spawns at target. After 0.5
	/// seconds the attack state is released and a new attack type is picked.
	/// </summary>
	public virtual IEnumerator AttackPunch(){

	antecipationaction = antecipationactioncooldown;
	dashtimer = 0;
		GetComponent<global::EnemyAnimator>().powerPunch = true;
	if (control && invuneravel == 0)Instantiate(dashObj, target.transform.position, target.transform.rotation);

		yield return new WaitForSeconds(0.5f);

		GetComponent<global::EnemyAnimator>().powerPunch = false;
	atacipationactiontime = 0;
	atacando = false;
		wait = 0;
	dasheffectobj.active = false;
	randomattack = Random.Range(0,4);

	}

	//Morreu

	public virtual void  MenosVida (){
	}
	public virtual void  Main (){
	}
}
