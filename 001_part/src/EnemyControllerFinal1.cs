/*
 * Runs a simpler version of the same timer-driven enemy, with no patrol, escape dash or Berserker
 * state. After a wind-up within distMin it picks one of four attacks. Combo, Kiblast, Dash, Punchs
 * and AttackPunch are plain methods that run at once and spawn their objects in the same step.
 * Only Especial is a coroutine, and it delays its spawn. A negative timer again marks a one-step
 * "finished" state before it is clamped to 0. Leaving attack range cancels a pending wind-up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class EnemyControllerFinal1 : MonoBehaviour
{
	public bool control;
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
	public bool destroyed;
	public GameObject destroyedObj;
	public float dist;
	public float distMax;
	public float distMin;
	public int randomattack;
	public LayerMask layermask;
	public Quaternion stepAngle = Quaternion.AngleAxis (5, Vector3.up);

	public virtual void Start ()
	{
		// Needs an object tagged "Player" at startup.
		Player = GameObject.FindGameObjectWithTag ("Player").transform;
		resistencia = resistenciavalue;
		destroyedObj.active = false;

		// Getting up (layer 1) takes priority over lying down (layer 0).
		anim ["caido_001"].layer = 0;
		anim ["levantar"].layer = 1;
	}

	public virtual void FixedUpdate ()
    {
		myTransform = transform;

		Vector3 forward = targetray.forward;
		RaycastHit hit = new RaycastHit ();

        // A destroyed enemy only drifts backwards with the impact animation. Everything else is
        // skipped.
        if (destroyed) {
            anim.CrossFade("HitImpact");
            destroyedObj.active = true;
			transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (!destroyed)
        {
			dist = Vector3.Distance (myTransform.position, Player.position);

			// Knockdown once hits drive resistencia below zero. The stun timer and invulnerability
			// start together, and resistencia refills.
			if(resistencia < 0)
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
                    anim.CrossFade("caido_001");
                }
                recomporresisttimer -= Time.deltaTime;
            }
			// There is no escape dash here: the stun simply ends.
			if(recomporresisttimer < 0) recomporresisttimer = 0;


			//Caindo
			if (invuneravel > 0) invuneravel -= Time.deltaTime;
			if (invuneravel <= 0) invuneravel = 0; 

			if (invuneravel > 0 && invuneravel < 1) {
				anim.CrossFade ("levantar");
			}

			if (inattacktimer > 0) inattacktimer -= Time.deltaTime;
			if (inattacktimer <= 0) inattacktimer = 0; 
			// The combo closes distance by dashing while the player is more than 2 units away.
			// Within 2 units, Punchs sets combotimer to -0.1, which ends the combo at the clamp
			// below in the same step.
			if (combotimer > 0) {
				combotimer -= Time.deltaTime;
				int cont = 0;
				if(dist > 2){
					transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
					anim.CrossFade ("dash_001");
				}
				if (dist < 2 && cont == 0) {
					Punchs();
					cont = 1;	
				}
				
			}
			
			if(combotimer < 0)	combotimer = 0;

			if (kiblasttimer > 0) kiblasttimer -= Time.deltaTime;
			if (kiblasttimer <= 0) kiblasttimer = 0;

			// Casts 11 rays 5° apart, covering 50° from targetray's facing.
			if (dashtimer > 0) {
				dashtimer -= Time.deltaTime;
				transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
				int hitcont = 0;
				for (int i = 0; i < 11; i++) {
					Debug.DrawRay (targetray.position, forward * raydist, Color.green);
				
					// Only the first ray that hits calls AttackPunch. Its -0.1 ends the dash at the check
					// below in this same step.
					if (hitcont == 0 && (Physics.Raycast (targetray.position, forward, out hit, raydist, layermask))) {
						anim.CrossFade ("PowerPunch");
						AttackPunch();
						hitcont = 1;
					}
				
					forward = stepAngle * forward;
				}
			}
			
			// Ending a dash clears wait so the next wind-up can be armed.
			if(dashtimer < 0)
			{
				dashtimer = 0;
                wait = 0;
			}
			
			if (especialtimer > 0) especialtimer -= Time.deltaTime;
			if (especialtimer <= 0) especialtimer = 0;

			if (rodaraocolidirTime > 0) rodaraocolidirTime -= Time.deltaTime;
			if (rodaraocolidirTime <= 0) rodaraocolidirTime = 0; 

			if (movetoback > 0) {
				movetoback -= Time.deltaTime;
				transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
			}
			if(movetoback < 0) movetoback = 0;

			// The approach moves straight ahead. Turning toward the player happens only in the
			// movement block at the end of the method.
			if (invuneravel == 0 && inattacktimer == 0 && dist > distMin) {
				transform.Translate(Vector3.forward * speed * Time.deltaTime);
				anim.CrossFade("dash_001");
			}
			
			
			if (invuneravel == 0 && dist < distMin && inattacktimer == 0) {
				// For example, randomattack 3 arms the countdown from
				// atacipationactioncooldown[3]. Once it goes negative, Especial starts.
				if(wait == 0) atacipationactiontime = atacipationactioncooldown[randomattack];

                wait = 1;


                if (atacipationactiontime < 0) {
					// Combo
					if(randomattack == 0 && combotimer == 0){
						Combo ();
					}
                    // Kiblast
					if(randomattack == 1 && kiblasttimer == 0){
						Kiblast ();
					}
                    // Dash
					if(randomattack == 2 && dashtimer == 0){
						Dash();
					}

					// Especial
					if(randomattack == 3 && especialtimer == 0){
						StartCoroutine(Especial ());
					}
					atacipationactiontime = 0;
				}
				
			}
			// Leaving attack range cancels the countdown before it can be decremented, so the next
			// approach arms it again.
			if (dist > distMin){
				atacipationactiontime = 0;
				wait = 0;
			}
					
			if (atacipationactiontime > 0) atacipationactiontime -= Time.deltaTime;


			
			//Movimentação Normal
			if (invuneravel == 0 && inattacktimer == 0 && dashtimer == 0 && dist < distMax) {
					
				var rotation = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
				transform.rotation = Quaternion.Slerp (myTransform.rotation, rotation, rotspeed * Time.deltaTime);
			}
		}
	}

	public virtual void OnTriggerEnter (Collider colliderTrigger)
	{
		if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire") {
			rodaraocolidirTime = rodaraocolidirCooldown;
			Quaternion rotation = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
			transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(rotation.eulerAngles.y - 50, rotation.eulerAngles.y + 50), transform.rotation.z);
		}
		int cont=0;

		// Punch and ki-blast hits cost 1 resistencia and the short knockback. The special costs 4
		// and uses movetobackcooldown[1].
		if (invuneravel == 0) {
			if (cont == 0 && colliderTrigger.gameObject.name == "ImpulsePunch") {
                if (resistencia > 0)
                    anim.CrossFade("Hit");
                if (resistencia <= 0)
                    anim.CrossFade("caidopreaction");

                resistencia--;
				vida--;
				cont++;
				movetoback = movetobackcooldown[0];

			}

			if (cont == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast") {
				if(resistencia > 0)
                    anim.CrossFade("Hit");
				if(resistencia <= 0)
                    anim.CrossFade("caidopreaction");

				resistencia--;
				vida--;
				cont++;
				movetoback = movetobackcooldown[0];
			}

			if (cont == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial") {
				if(resistencia > 0)
                    anim.CrossFade("HitImpact");

				resistencia -= 4;
				vida--;
				cont++;
				movetoback = movetobackcooldown[1];
			}
		}
	}

	/// <summary>
	/// Picks the next attack right away and blocks other actions for combocooldown while the combo
	/// dash runs.
	/// </summary>
	public virtual void Combo ()
	{
		randomattack = UnityEngine.Random.Range(0,4);

		combotimer = combocooldown;
		inattacktimer = combotimer;
	}

	/// <summary>
	/// Ends the combo through the -0.1 and spawns comboObj at target in the same step.
	/// </summary>
	public virtual void Punchs ()
	{
		combotimer = -0.1f;
		anim.CrossFade("SocoL");

		Instantiate (comboObj, target.transform.position, target.transform.rotation);
        wait = 0;
	}

	/// <summary>
	/// Spawns the projectile at once. kiblasttimer and inattacktimer then hold the enemy for
	/// kiblastcooldown.
	/// </summary>
	public virtual void Kiblast (){
        randomattack = UnityEngine.Random.Range(0,4);
		anim.CrossFade ("Kiblast");
		kiblasttimer = kiblastcooldown;
		inattacktimer = kiblastcooldown;

		Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
        wait = 0;
	}

	/// <summary>
	/// The only delayed attack: its object spawns after especialcooldown seconds, and wait is
	/// released only then.
	/// </summary>
	public virtual IEnumerator Especial (){
        randomattack = UnityEngine.Random.Range(0,4);
		anim.CrossFade ("FinalFlash");
		especialtimer = especialcooldown;
		inattacktimer = especialcooldown;

		yield return new WaitForSeconds (especialcooldown);
		
		Instantiate (especialObj, target.transform.position, target.transform.rotation);
        wait = 0;
	}

	public virtual void Dash ()
	{
		dashtimer = dashcooldown;
		inattacktimer = dashcooldown;
		randomattack = UnityEngine.Random.Range(0,4);
	}

	/// <summary>
	/// The -0.1 makes FixedUpdate end the dash and clear wait in the same step.
	/// </summary>
	public virtual void AttackPunch ()
	{
			dashtimer = -0.1f;
			Instantiate (dashObj, target.transform.position, target.transform.rotation);
			wait = 0;
	}

	public virtual void MenosVida (){
	}


	public virtual void Main ()
	{
	}
}
