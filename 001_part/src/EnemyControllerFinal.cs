/*
 * Drives one enemy each physics step: it wanders between random points, closes on the player and,
 * once within distMin, runs a randomized wind-up before one of four attacks (combo, ki blast,
 * dash, special). Every behaviour is a float timer counting down by Time.deltaTime. A negative
 * value means the timer has just run out and triggers a one-time cleanup before it is clamped to
 * 0, and 0 means idle. FixedUpdate starts the coroutines, which arm those timers after a 0.5 s
 * delay and spawn hit objects at target. OnTriggerEnter lowers resistencia, and when it goes below
 * zero FixedUpdate knocks the enemy down, makes it invulnerable and then sends it on a randomly
 * aimed escape dash. wait and randomattack make sure one attack is chosen per wind-up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EnemyControllerFinal : MonoBehaviour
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
	public float[] movetobackcooldown;
	public float movetobackforce;
	public float rodaraocolidirTime;
	public float rodaraocolidirCooldown;
	public float atacipationactiontime;
	public float[] atacipationactioncooldown;
	public int wait;
	public float scapetimer;
	public float scapecooldown;
	public float Berserker;
	public float Berserkercooldown;
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	public int randomattack;
	public LayerMask layermask;
	public Quaternion stepAngle = Quaternion.AngleAxis (5, Vector3.up);
	public Vector3 InitialRotaion;
	public Vector3 pointtomove;
	public float disttopoint;
	public float rot;

	public virtual void Start ()
	{
		// Needs an object tagged "Player" to exist when Start runs. Every later distance and
		// facing is measured against it.
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		InitialRotaion = transform.eulerAngles;
		InitialRotaion.y = UnityEngine.Random.Range (0, 360);
		transform.eulerAngles = (InitialRotaion);
		resistencia = resistenciavalue;
		destroyedObj.active = false;
		dasheffectobj.active = false;

        // Novo patrulha
		pointtomove = new Vector3(UnityEngine.Random.Range(Player.position.x - 15, Player.position.x +  15), Player.position.y, UnityEngine.Random.Range(Player.position.z - 15, Player.position.z + 15));

        // With the legacy Animation component, higher layers take priority, so hit reactions (2)
        // override getting up (1), which overrides lying down (0).
        anim["caido_001"].layer = 0;
        anim["levantar"].layer = 1;
        anim["HitImpact"].layer = 2;
        anim["Hit"].layer = 2;
	}

    public Vector3 poss;

	private int comboPunchCont;

	public virtual void FixedUpdate ()
    {
		// Cached every step, so myTransform and transform are the same object for the rest of the
		// method.
		myTransform = transform;

        // Novo patrulha
        disttopoint = Vector3.Distance(myTransform.position, pointtomove);

        // Trava a altura e a inclinacao do inimigo
        float fixedY = -1.53f;
        // Pins the height and clears the x and z quaternion components, leaving only the turn
        // about the vertical axis.
        transform.position = new Vector3(transform.position.x, fixedY, transform.position.z);
        transform.rotation =  new Quaternion(transform.rotation.x, transform.rotation.y, 0, transform.rotation.w);
        transform.rotation = new Quaternion(0, transform.rotation.y, transform.rotation.z, transform.rotation.w);

		// The ray sweep during a dash starts along targetray's facing and rotates this vector step
		// by step.
		Vector3 forward = targetray.forward;
		RaycastHit hit = new RaycastHit ();

        // Once destroyed, the enemy only plays the impact animation and drifts backwards. The
        // !destroyed block below is skipped.
        if (destroyed) {
            anim.CrossFade("HitImpact");
            destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        // Novo Patrulha
		if(disttopoint < 10)
		{
			// Later patrol points lie inside a 50-unit sphere around the world origin rather than
			// around the player, at the player's height.
			pointtomove = (UnityEngine.Random.insideUnitSphere * 50);
			pointtomove.y = Player.position.y;
		}

        if (!destroyed)
        {
			dist = Vector3.Distance (myTransform.position, Player.position);

			// Knockdown. For example, with resistenciavalue 3 the fourth punch takes resistencia
			// from 0 to -1, and in the next step the stun timers start and resistencia refills.
			if(resistencia < 0)
			{
				Debug.Log("aaaaaa");
				recomporresisttimer = resistenciacooldown; 
				resistencia = resistenciavalue;
				invuneravel = invunecooldown;
			}

            if (recomporresisttimer > 0)
            {
                // The lying animation plays only while 1 to 3 seconds of the stun remain.
                if (recomporresisttimer > 1 && recomporresisttimer < 3)
                {
                    anim.CrossFade("caido_001");
                }
                recomporresisttimer -= Time.deltaTime;
            }

			// This is reached in the first step after the stun timer crosses zero. It starts the
			// escape dash once and turns the enemy to a random facing.
			if(recomporresisttimer < 0)
			{
                scapetimer = scapecooldown;
				recomporresisttimer = 0;
                // RandomDir
                int randomRot = UnityEngine.Random.Range(0, 360);
                Vector3 dir = transform.eulerAngles;
                dir.y = randomRot;
                transform.eulerAngles = dir;

                // Used as a world point in the escape steering, so it lies 50 units ahead of the enemy
                // along the new facing.
                poss = transform.position + transform.forward * 50;
			}

			//Caindo
			if (invuneravel > 0) invuneravel -= Time.deltaTime;
			if (invuneravel <= 0) invuneravel = 0; 

			// The last second of invulnerability plays the get-up animation.
			if (invuneravel > 0 && invuneravel < 1) {
				anim.CrossFade ("levantar");
			}

			if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
			if (inattacktimer <= 0) inattacktimer = 0; 

			// While the combo runs and the enemy is not stunned, it keeps dashing forward.
			if (invuneravel == 0 && combotimer > 0) {
				combotimer -= Time.deltaTime;
					int cont = comboPunchCont;
                    transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					anim.CrossFade ("dash_001");
				// Within 2 units, Punchs starts once per combo while the combo is still
				// running.
				if (dist < 2 && cont == 0) {
					StartCoroutine(Punchs());
					cont = 1;	
					comboPunchCont = 1;
				}
				
			}
			
			// When the combo expires, a final Punchs always starts, and wait is cleared so a new
			// wind-up can be armed.
			if(combotimer < 0)	
			{
                wait = 0;
				StartCoroutine(Punchs());
				combotimer = 0;
			}

			if (kiblasttimer > 0) kiblasttimer -= Time.deltaTime;
			if (kiblasttimer < 0) {
                atacando = false;
				kiblasttimer = 0;
            }

			// The dash casts 11 rays 5° apart, sweeping 50° from targetray's facing. Only the
			// first ray that hits starts AttackPunch, which sets dashtimer to -0.1.
			if (invuneravel == 0 && dashtimer > 0) {
                dasheffectobj.active = true;
				dashtimer -= Time.deltaTime;
				transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
				int hitcont = 0;
				for (int i = 0; i < 11; i++) {
					Debug.DrawRay (targetray.position, forward * raydist, Color.green);
				
					if (hitcont == 0 && (Physics.Raycast (targetray.position, forward, out hit, raydist, layermask))) {
						anim.CrossFade ("PowerPunch");
						StartCoroutine(AttackPunch());
						hitcont = 1;
					}
				
					forward = stepAngle * forward;
				}
			}
			
			// This handles a timed-out dash and also a ray hit from the same step. AttackPunch
			// runs synchronously up to its first yield, so its -0.1 is overwritten by the 0 on the
			// next line.
			if(dashtimer < 0)
			{
                dasheffectobj.active = false;
				StartCoroutine(AttackPunch());
				dashtimer = 0;
                wait = 0;
			}
			
			if (especialtimer > 0) especialtimer -= Time.deltaTime;
			if (especialtimer < 0) {
                atacando = false;
				especialtimer = 0;
                
            }
			
			if (rodaraocolidirTime > 0) rodaraocolidirTime -= Time.deltaTime;
			if (rodaraocolidirTime <= 0) rodaraocolidirTime = 0; 

            // Berseker
            if (Berserker > 0)
            {
                invuneravel = 0;
                Berserker -= Time.deltaTime;
            }
            if (Berserker <= 0) Berserker = 0;

            // Dash Scape
            if (scapetimer > 0)
            {
                dasheffectobj.active = true;
                anim.CrossFade("dash_001");
                transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
                Debug.Log(poss);
                // The escape dash steers toward poss at a slerp rate of plain deltaTime, so it
                // turns far more slowly than the rot- or rotspeed-scaled turns.
                Quaternion rotation = Quaternion.LookRotation((poss) - myTransform.position, transform.up * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, Time.deltaTime);
                scapetimer -= Time.deltaTime;
            }
            if (scapetimer < 0)
            {
                dasheffectobj.active = false;
                scapetimer = 0;
            }

			// Knockback set by OnTriggerEnter, pushing the enemy backwards for movetobackcooldown
			// seconds.
			if (movetoback > 0) {
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if(movetoback < 0) movetoback = 0;

			// Patrol: the enemy moves forward and turns toward pointtomove while it is not
			// attacking, stunned or escaping and is outside distMin.
			if (!atacando && invuneravel == 0 && inattacktimer == 0 && dist > distMin && scapetimer == 0) {
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
                anim.CrossFade("dash_001");

                Quaternion rotation = Quaternion.LookRotation((pointtomove) - myTransform.position, transform.up * Time.deltaTime);
                transform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, rot * Time.deltaTime);
            }

			if (invuneravel == 0 && scapetimer == 0) {
				// Within distMin, the first step with wait == 0 arms the wind-up from
				// atacipationactioncooldown[randomattack]. wait then stays 1 until an attack
				// finishes, so the wind-up is not re-armed.
				if (dist < distMin && inattacktimer == 0)
                {
					if (wait == 0)
                    {
						atacipationactiontime = atacipationactioncooldown [randomattack];
                        atacando = true;
					}

                    wait = 1;
					
					
				}
                if (atacando)
                {
                    // The countdown only decrements while positive, so it goes negative in the
                    // step it crosses zero. For example, randomattack 1 with a 0.8 s entry starts
                    // Kiblast about 0.8 s later.
                    if (atacipationactiontime < 0)
                    {
                        // Combo
                        if (randomattack == 0 && combotimer == 0)
                        {
                            StartCoroutine(Combo());
                        }
                        // Kiblast
                        if (randomattack == 1 && kiblasttimer == 0)
                        {
                            StartCoroutine(Kiblast());
                        }
                        // Dash
                        if (randomattack == 2 && dashtimer == 0)
                        {
                            StartCoroutine(Dash());
                        }

                        // Especial
                        if (randomattack == 3 && especialtimer == 0)
                        {
                            StartCoroutine(Especial());
                        }
                        // Reset to 0 so the chosen attack starts only once. Its own timer then
                        // blocks repeats during the coroutine's 0.5 s delay.
                        atacipationactiontime = 0;
                    }
                }
			}
					
			if (atacipationactiontime > 0) atacipationactiontime -= Time.deltaTime;



			//Movimentação Normal
			if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0 && dist < distMax) {
					
				var rotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rotspeed * Time.deltaTime);
			}

			if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && atacipationactiontime > 0) {
				var rotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rotspeed * Time.deltaTime);
			}
		}
	}

	public virtual void OnTriggerEnter (Collider colliderTrigger)
	{
		// On touching a "Fire" trigger, the enemy turns to a random heading within 50° of the
		// computed rotation's yaw. rodaraocolidirTime then blocks another turn and the
		// player-facing turns until it runs out.
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion rotation = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(rotation.eulerAngles.y - 50, rotation.eulerAngles.y + 50), transform.rotation.z);
        }

		int cont=0;

		// Hits count only when the enemy is neither invulnerable nor in Berserker. cont limits
		// each trigger to a single hit type.
		if (invuneravel == 0) {
            if (Berserker == 0)
            {
                if (cont == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
                {
                    if (resistencia > 0)
                        anim.CrossFade("Hit");
                    if (resistencia <= 0)
                        anim.CrossFade("caidopreaction");

                    resistencia--;
                    vida--;
                    cont++;
                    movetoback = movetobackcooldown[0];
                }

                if (cont == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
                {
                    if (resistencia > 0)
                        anim.CrossFade("Hit");
                    if (resistencia <= 0)
                        anim.CrossFade("caidopreaction");

                    resistencia--;
                    vida--;
                    cont++;
                    movetoback = movetobackcooldown[0];
                }

                // The special costs 4 resistencia and uses the second knockback duration. For
                // example, resistencia 2 drops to -2, and the next FixedUpdate knocks the enemy
                // down.
                if (cont == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
                {
                    if (resistencia > 0)
                        anim.CrossFade("HitImpact");

                    resistencia -= 4;
                    vida--;
                    cont++;
                    movetoback = movetobackcooldown[1];
                }
            }
        }
	}

	/// <summary>
	/// After 0.5 s, starts the combo dash. It re-enables one Punchs within 2 units, and
	/// inattacktimer blocks movement and new attacks for the same duration.
	/// </summary>
	public virtual IEnumerator Combo ()
	{
		yield return new WaitForSeconds (0.5f);

		comboPunchCont = 0;
		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Swings, spawns comboObj 0.5 s later unless the enemy is invulnerable, and after another 0.5
	/// s ends the attack and picks the next one.
	/// </summary>
	public virtual IEnumerator Punchs ()
	{
		anim.CrossFade("SocoL");

		yield return new WaitForSeconds (0.5f);
		if(invuneravel == 0) Instantiate (comboObj, target.transform.position, target.transform.rotation);
		yield return new WaitForSeconds (0.5f);
        atacando = false;
        randomattack = UnityEngine.Random.Range(0,4);
		wait = 0;
	}

	/// <summary>
	/// The projectile spawns only after kiblastcooldown seconds. At about the same time,
	/// kiblasttimer going negative clears atacando in FixedUpdate.
	/// </summary>
	public virtual IEnumerator Kiblast (){
		yield return new WaitForSeconds (0.5f);
		anim.CrossFade ("Kiblast");
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;

		yield return new WaitForSeconds (kiblastcooldown);

		if(invuneravel == 0) Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0,4);
		wait = 0;
	}

	/// <summary>
	/// Berserker starts before the 0.5 s delay, so hits are ignored from the moment the special is
	/// chosen.
	/// </summary>
	public virtual IEnumerator Especial (){

        Berserker = Berserkercooldown;
		yield return new WaitForSeconds (0.5f);
		anim.CrossFade ("FinalFlash");
		anim["FinalFlash"].speed = 2;
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;

		yield return new WaitForSeconds (especialcooldown);

		if(invuneravel == 0) Instantiate (especialObj, target.transform.position, target.transform.rotation);
        randomattack = UnityEngine.Random.Range(0,4);
		wait = 0;
	}

	/// <summary>
	/// Only arms the dash timers. wait is cleared when the dash ends in FixedUpdate or through
	/// AttackPunch.
	/// </summary>
	public virtual IEnumerator Dash ()
	{

        Berserker = Berserkercooldown;
		yield return new WaitForSeconds (0.5f);
		
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
        randomattack = UnityEngine.Random.Range(0,4);
	}

	/// <summary>
	/// Spawns dashObj at target. The negative timer ends the dash at the next dashtimer &lt; 0
	/// check.
	/// </summary>
	public virtual IEnumerator AttackPunch ()
	{
			dashtimer = -0.1f;
			if(invuneravel == 0) Instantiate (dashObj, target.transform.position, target.transform.rotation);
			wait = 0;
        // atacando is cleared 0.5 s after the spawn, which keeps the enemy from walking on right
        // after the punch.
        yield return new WaitForSeconds(0.5f);
        atacando = false;
	}

	public virtual void MenosVida (){
	}


	public virtual void Main ()
	{
	}
}
