/*
 * Drives one enemy as a physics-step state machine built from countdown timers. Start gives it a
 * random heading and a wander point near the object tagged "Player", then keeps control off for
 * two seconds. FixedUpdate pins its height and tilt, runs every timer toward zero, and uses
 * randomattack (0–3) to choose between wandering and a wind-up-then-attack path. When the wind-up
 * expires it starts Combo, Kiblast, Dash or Especial; FixedUpdate then runs their timers until
 * Punchs or AttackPunch ends the attack and re-rolls randomattack. OnTriggerEnter applies hits by
 * collider name or tag, and counts kills in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using Random = UnityEngine.Random;

[Serializable]
public class HittoEnemy : MonoBehaviour {
  public bool control;
  public bool atacando;
  public int vida;
	public Transform Player;
	public Transform myTransform;
  public Animation anim;
  
  /// <summary>
  /// Seconds left in the knocked-down window. While it is above zero, atacando is cleared and the
  /// hit animations get higher layers. Most actions also wait for it to be exactly 0.
  /// </summary>
  public float invuneravel;
  public float invunecooldown;

  /// <summary>
  /// Drops by 1 or 4 per hit in OnTriggerEnter. Once below zero, FixedUpdate refills it from
  /// resistenciavalue and starts recomporresisttimer and invuneravel.
  /// </summary>
  public int resistencia;
  public int resistenciavalue;
  /// <summary>
  /// While it runs, the fall clip plays between 3 and 1 seconds left. On the step it goes negative,
  /// an escape toward poss starts.
  /// </summary>
  public float recomporresisttimer;
  public float resistenciacooldown;

  public float speed;
  public float rotspeed;
  public float dashspeed;
  public GameObject target;
  public Transform targetray;
  public float raydist;

  // attacks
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
  /// OnTriggerEnter reads indexes 0 and 1, so it needs at least two entries.
  /// </summary>
  public float[] movetobackcooldown;
  public float movetobackforce;

  public float rodaraocolidirTime;
  public float rodaraocolidirCooldown;

  public float atacipationactiontime;
  /// <summary>
  /// Indexed by randomattack, so it needs four entries.
  /// </summary>
  public float[] atacipationactioncooldown;
  /// <summary>
  /// A 0/1 latch, so the wind-up timer loads once per attack approach rather than every step.
  /// </summary>
  public int wait;
  public float antecipationaction;
  public float antecipationactioncooldown;

  //escape rate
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
  public Quaternion stepAngle;
  
  /// <summary>
  /// A 5° turn about Y. The ray sweeps apply it up to ten times, fanning 11 rays across 50° to one
  /// side of targetray.forward.
  /// </summary>
  public HittoEnemy () {
    stepAngle = Quaternion.AngleAxis(5, Vector3.up);
  }

  public Vector3 InitialRotaion;

  public Vector3 poss;
  public Vector3 pointtomove;
  public float disttopoint;
  public float rot;
	public IEnumerator Start() {

    Player  = GameObject.FindGameObjectWithTag("Player").transform;

    InitialRotaion = transform.eulerAngles;
    InitialRotaion.y = Random.Range(0, 360);
    transform.eulerAngles = InitialRotaion;

		resistencia = resistenciavalue;
		destroyedObj.SetActive(false);
		dasheffectobj.SetActive(false);
		randomattack = Random.Range(0, 4);

		// The first wander point lies within ±15 units of the player on x and z, at the player's
		// height.
		pointtomove = new Vector3(Random.Range(Player.transform.position.x -15, Player.transform.position.x + 15), Player.transform.position.y, Random.Range(Player.transform.position.z-15, Player.transform.position.z+15));

    // A negative layer keeps dash_001 below the default-layer clips; PowerPunch on layer 3 plays
    // over it.
    anim["dash_001"].layer = -1;
    anim["PowerPunch"].layer = 3;
    
    inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    control = false;
    // The enemy stays idle for its first two seconds, because most of FixedUpdate checks control.
    yield return  new WaitForSeconds(2);
    control = true;
  }

  public Vector3 posplayer;
  public float newdist;
  public GameObject[] punchseffects;
  public GameObject speedbody;
  public int inimigosmortos;
	public void FixedUpdate () {
    
    // Re-read every step, so the increment in OnTriggerEnter starts from the latest stored total,
    // including totals written by other enemies.
    inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
    
    
    // While knocked down, the fall and hit clips (layers 9–10) override attack and movement clips;
    // the next block puts them back to normal layers.
    if (invuneravel > 0){
      anim["caido_001"].layer = 9;
      anim["HitImpact"].layer = 10;
      anim["Hit"].layer = 10;
      anim["Hit_001"].layer = 10;
      anim["dash_001"].layer = 10;
    }
    if (invuneravel <= 0){
      anim["caido_001"].layer = 0;
      anim["HitImpact"].layer = 0;
      anim["Hit"].layer = 0;
      anim["Hit_001"].layer = 0;
      anim["dash_001"].layer = -1;
    }
    myTransform = transform;
		disttopoint = Vector3.Distance (myTransform.position, pointtomove);

		//fica na lvl
		float get = -1.53f;
		Vector3 get2 = transform.position;
		get2.y = get; 
		transform.position = get2;
    float set = 0;
    Quaternion qt = transform.rotation;
    qt.z = set;
    transform.rotation = qt;
    float set2 = 0;
    Quaternion qt2 = transform.rotation;
    qt2.x = set2;
    transform.rotation = qt2;
    // Copied once per step; each sweep loop below rotates this local copy.
    Vector3 forward = targetray.forward;
    RaycastHit hit = new RaycastHit (); 
    Quaternion kilblasotrot = default(Quaternion);
    // Runs on every step while vida is 0 or less, so MenosVida is called repeatedly, not once.
    if (vida <= 0) {
      MenosVida ();
      destroyed = true;
    } 
    // Nothing in this class clears destroyed. From now on the enemy only slides backward until a
    // DeadZone trigger destroys it.
    if (destroyed) {
      control = false;
      anim.CrossFade("HitImpact", 0.3f);
      destroyedObj.SetActive(true);
      transform.Translate (-Vector3.forward * movetobackforce * Time.deltaTime); 
    }
		// Within 10 units of the target, a new point is drawn inside a 50-unit sphere around the
		// world origin, not around the player, with y set to the player's height.
		if (disttopoint < 10) {
			pointtomove = UnityEngine.Random.insideUnitSphere * 50;
			pointtomove.y = Player.transform.position.y;
		}

    if (!destroyed) {
      if (Player != null)
        dist = Vector3.Distance (myTransform.position, Player.position);
      // Fires only below zero, not at zero, so one more hit is needed after resistencia reaches 0.
      if (resistencia < 0){
			Debug.Log("aaaaaa");
    	recomporresisttimer = resistenciacooldown;
    	resistencia = resistenciavalue;
    	invuneravel = invunecooldown;
    	}
    	
      // For example, with resistenciacooldown 4, the caido_001 clip is requested from 3 to 1
      // seconds left.
      if (recomporresisttimer > 0) {
        if (recomporresisttimer > 1 && recomporresisttimer < 3)
          anim.CrossFade("caido_001", 0.3f);
        recomporresisttimer -= Time.deltaTime;
      }
      // Negative only on the step it crosses zero, because it is then set to 0. The enemy turns to
      // a random yaw and escapes toward a point 50 units ahead.
      if (recomporresisttimer < 0) {
        int randomindex = Random.Range (0, 360);
        Vector3 vs = transform.eulerAngles;
        vs.y = randomindex;
        transform.eulerAngles = vs;
        scapetimer = scapecooldown;
        recomporresisttimer = 0;
        poss  = transform.position + transform.forward * 50;
      }
      if (invuneravel > 0) {
        atacando = false;
        invuneravel -= Time.deltaTime;
      }

      if (invuneravel < 0)
        invuneravel = 0;
      
        // The last second of the knockdown plays the getting-up clip.
        if (invuneravel > 0 && invuneravel < 1)
        	anim.CrossFade("levantar", 0.3f);

      if (control) {
      	
      	// Each timer below counts down and then snaps to 0. Checks use == 0 to mean idle and < 0
      	// to mean it just expired on this step.
      	if (antecipationaction > 0) 
      		antecipationaction -= Time.deltaTime;
      	
      	if (antecipationaction < 0)
      		antecipationaction = 0;
      	
      	if (inattacktimer > 0)
      		inattacktimer -= Time.deltaTime;
      	
      	if (inattacktimer < 0)
      		inattacktimer = 0;
          // Combo charge: moves forward while casting 11 rays of length 1. The first ray hit
          // starts Punchs, which zeroes combotimer and ends the charge.
          if (invuneravel == 0 && combotimer > 0) {
            combotimer -= Time.deltaTime;
            int hits = 0;
            if (Player != null)
              posplayer = Player.position;
            newdist = Vector3.Distance (transform.position, posplayer);
            if (hits == 0) {
              transform.Translate (Vector3.forward * Time.deltaTime * speed);
              anim.CrossFade("dash_001", 0.3f);
            }


            for (int i = 0; i < 11; i++) {
              Debug.DrawRay (targetray.position, forward * 1, Color.yellow);
              if (hits == 0) {
                if (Physics.Raycast (targetray.position, forward, out hit, 1
                 , layermask)) {
                  anim.Stop("dash_001");
                  StartCoroutine(Punchs());
                  hits = 1;
                }
                forward = stepAngle * forward;
              }
            }
            // With no ray hit but within 2 units of the player, the timer is forced to -0.1 so the
            // next block punches on this same step.
            if (hits == 0 && newdist < 2) {
              combotimer = -0.1f;
              hits = 1;
            }
          }
          // Catches both a natural expiry and the forced -0.1, so the punches always follow a
          // charge.
          if (combotimer < 0) {
          	anim.Stop("dash_001");
            wait = 0;
            StartCoroutine (Punchs ());
            combotimer = 0;
          }
          
          
          
          if (kiblasttimer > 0) 
          	kiblasttimer -= Time.deltaTime;
          if(kiblasttimer < 0){
          	atacando = false;
          	kiblasttimer = 0;
          }

          // Dash charge: like the combo charge, but at dashspeed with rays of length raydist. A
          // hit starts AttackPunch, which zeroes dashtimer. Here forward keeps rotating after a
          // hit.
          if (invuneravel == 0 && dashtimer > 0) {
          	dasheffectobj.SetActive(true);
            dashtimer -= Time.deltaTime;
            transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);

            anim.CrossFade("dash_001", 0.3f);
            int hits = 0;
            if (Player != null)
              posplayer = Player.position;
            newdist = Vector3.Distance (transform.position, posplayer);
            for (int i = 0; i < 11; i++) {
              Debug.DrawRay (targetray.position, forward * raydist, Color.green);
              if (hits == 0 && Physics.Raycast (targetray.position, forward, out hit, raydist
               , layermask)) {
              	 
              	   anim.CrossFade("PowerPunch", 0.3f);
                  StartCoroutine (AttackPunch ());
                	hits = 1;
              }
              forward = stepAngle * forward;
            }
            if (hits == 0 && newdist < 2) {
              dashtimer = -0.1f;
              hits = 1;
            }
          }
          if (dashtimer < 0) {
          	dasheffectobj.SetActive(false);
            wait = 0;
            StartCoroutine (AttackPunch ());
            dashtimer = 0;
          }
          if (especialtimer > 0) 
          	especialtimer -= Time.deltaTime;
          if(especialtimer < 0){
          	atacando = false;
          	especialtimer = 0;
          }

          if (rodaraocolidirTime > 0)
            rodaraocolidirTime -= Time.deltaTime;
          if (rodaraocolidirTime < 0)
            rodaraocolidirTime = 0;

          // While it runs, the knockdown stays at zero. OnTriggerEnter also ignores stun, punch
          // and kiblast hits.
          if (Berserker > 0){
			invuneravel = 0; 
          	Berserker -= Time.deltaTime;
          }
          if (Berserker < 0)
          	Berserker = 0;

          // Escape: dashes forward while turning toward poss. The turn fraction is only
          // Time.deltaTime per step, so the turn is gradual.
          if (scapetimer > 0) {
			  dasheffectobj.SetActive(true);
              anim.CrossFade("dash_001", 0.3f);
            transform.Translate (Vector3.forward * Time.deltaTime * dashspeed);
            kilblasotrot = Quaternion.LookRotation (poss - myTransform.position, transform.up * Time.deltaTime);
            transform.rotation = Quaternion.Slerp (myTransform.rotation, kilblasotrot, Time.deltaTime);
            scapetimer -= Time.deltaTime;
          }
          if (scapetimer < 0) {
          	dasheffectobj.SetActive(false);
            scapetimer = 0;
          }

          // Outside the ±25 square on x or z, any jump-back is cancelled so it cannot back further
          // out.
          if (transform.position.x > 25)
            jumpbacktimer = 0;
          if (transform.position.z > 25)
            jumpbacktimer = 0;
          if (transform.position.x < -25)
            jumpbacktimer = 0;
          if(transform.position.z < -25)
            jumpbacktimer = 0;
          
          if (jumpbacktimer > 0){
            jumpbacktimer -= Time.deltaTime;
          	anim.CrossFade("jumpBack", 0.3f);
            transform.Translate (-Vector3.forward * Time.deltaTime * speed);
          }
          if (jumpbacktimer < 0){
			jumpbacktimer = 0;
          }
          


          // The enemy moves forward at slide × 5 units per second while slide decays. This applies
          // unless both combotimer and dashtimer are running.
          if (slide > 0){
            if (combotimer == 0 || dashtimer == 0){
              transform.Translate (Vector3.forward * Time.deltaTime * (slide *5));
              slide -= Time.deltaTime; 
            }          
          }
          if (slide < 0) {
            slide =0;
            atacando = false;
          }
      }

      // Drops the wait latch once the enemy is neither attacking nor winding up.
      if (!atacando) {
        if (atacipationactiontime <= 0) {
        	if (wait > 0) {
            atacipationactiontime = 0;
            wait = 0;
          }
        }
      }

      // Knockback set by OnTriggerEnter; it runs even when control is false.
      if (movetoback > 0) {
      	anim.Stop("dash_001");
        movetoback -= Time.deltaTime;
        transform.Translate(-Vector3.forward* movetobackforce*Time.deltaTime);
      }

      if (movetoback < 0)
        movetoback = 0;




      if(control){
	      if (antecipationaction == 0){
	      	// Modes 0 and 1 wander toward pointtomove while farther than distMin, playing the dash
	      	// clip.
	      	if (randomattack == 0 || randomattack == 1){
		        if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && slide == 0){
		            transform.Translate (Vector3.forward * speed * Time.deltaTime);
		            anim.CrossFade("dash_001", 0.3f);
		            kilblasotrot = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
		            transform.rotation = Quaternion.Slerp (myTransform.rotation, kilblasotrot, rot * Time.deltaTime);
		            
		        } 
	        }
	        
	        
	        if (randomattack == 2 || randomattack == 3){
		        // Modes 2 and 3, closer than distMin: pick escape, jump-back or Combo at random
		        // with equal odds. Only Combo marks atacando.
		        if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist >= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
					int ramd = UnityEngine.Random.Range(0, 3);
					Debug.Log(ramd);
		        	if(ramd == 0)
		        		scapetimer = scapecooldown;
		        	if(ramd == 1)
		        		jumpbacktimer = jumpbackcooldown;
		        	if (ramd == 2) {
		        	  	StartCoroutine(Combo ());
						atacando = true;
		            }
		        } 
		        
		        if (!atacando && invuneravel == 0 && inattacktimer == 0 && !(dist <= distMin) && scapetimer == 0 && jumpbacktimer == 0 && slide == 0){
		            transform.Translate (Vector3.forward * speed * Time.deltaTime);
		            anim.CrossFade("dash_001", 0.3f);
		            kilblasotrot = Quaternion.LookRotation (pointtomove - myTransform.position, transform.up * Time.deltaTime);
		            transform.rotation = Quaternion.Slerp (myTransform.rotation, kilblasotrot, rot * Time.deltaTime);
		            
		        } 
	        }
	        
        }
 

        if (antecipationaction == 0) {
          if (invuneravel == 0 && scapetimer == 0) {
          	
          	
          	// Modes 0 and 1 wind up when closer than distMin. Modes 2 and 3 wind up only when
          	// strictly between 15 and 20 units away.
          	if (randomattack == 0 || randomattack == 1)
	          	if (!(dist >= distMin) && inattacktimer == 0) {
	              if (wait == 0) {
	                atacipationactiontime = atacipationactioncooldown[randomattack];
	                atacando = true;
	              }
	              wait = 1;
	            }
	            
	            
	        
	        if (randomattack == 2 || randomattack == 3)
	          	if (!(dist <= 15 )&& !( dist >= 20 ) && inattacktimer == 0 ) {
	              if (wait == 0) {
	                atacipationactiontime = atacipationactioncooldown[randomattack];
	                atacando = true;
	              }
	              wait = 1;
	            } 
	         
	              if (atacando) {
	                // This check runs before the countdown below. So the attack starts on the step
	                // after the timer crosses zero, and resetting to 0 stops a second start.
	                if (atacipationactiontime < 0) {
	                  if (randomattack == 0){
	                     if(combotimer == 0) {
	                      StartCoroutine (Combo ());
	                    }
	                 	}
	                  if (randomattack == 1) {
	                    if(kiblasttimer == 0) {
	                      StartCoroutine (Kiblast ());
	                    }
	                  }
			         
			          
			          if (randomattack == 2) {
	                    if (dashtimer == 0) {
	                      StartCoroutine (Dash ());
	                    }
	                  }
			          
			          if (randomattack == 3) {
	                    if ( especialtimer == 0) {
	                      StartCoroutine (Especial ());
	                    } 
	                  } 
	                  atacipationactiontime = 0;
	                } 
	              }
            
          }
            
            // While winding up, the dashStop clip holds, and the later block turns the enemy
            // toward the player.
            if (atacipationactiontime > 0) {
              anim.CrossFade("dashStop", 0.3f);
              atacipationactiontime -= Time.deltaTime;
            }
        }
 
      }

      if (control) {
        // Modes 0 and 1 face the player within distMax; modes 2 and 3 within 20 units. This
        // happens only when no attack, escape or Fire-turn timer is running.
        if (randomattack == 0 || randomattack == 1){
	        if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0) {
	            if (!(dist >= distMax)) {
	              
	              if (Player != null)
	                kilblasotrot = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
	              transform.rotation = Quaternion.Slerp (myTransform.rotation, kilblasotrot, rotspeed * Time.deltaTime);
	            }
	          }
        }
        
        if (randomattack == 2 || randomattack == 3) {
	        if (invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0 && scapetimer == 0 && dashtimer == 0 && combotimer == 0) {
	            if (!(dist >= 20 )) {
	                
	              if (Player != null)
	                kilblasotrot = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
	              transform.rotation = Quaternion.Slerp (myTransform.rotation, kilblasotrot, rotspeed * Time.deltaTime);
	            }
	          }
	      }
	      
        if (!atacando && invuneravel == 0 && rodaraocolidirTime == 0 && inattacktimer == 0) {
          if (atacipationactiontime > 0) {
            if (Player != null)
              kilblasotrot = Quaternion.LookRotation (Player.position - myTransform.position, transform.up * Time.deltaTime);
              transform.rotation = Quaternion.Slerp (myTransform.rotation, kilblasotrot, rotspeed * Time.deltaTime);
          }
        }
      }
		} 
	}

  /// <summary>
  /// Runs as a coroutine so the ImpulsePunch branch can wait. The local hits counter lets only one
  /// of the named hit branches apply per trigger.
  /// </summary>
  public IEnumerator OnTriggerEnter(Collider colliderTrigger) {
    int hits = 0;
    // Each DeadZone entry adds one to the stored kill count; the object is destroyed a second
    // later.
    if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1) {

      hits += 1;
        inimigosmortos += 1;
        PlayerPrefs.SetInt("InimigosMortos",inimigosmortos);
     
      Destroy (gameObject, 1);
    }
    // A Fire trigger turns the enemy to a random yaw within ±50° of hitrot. rodaraocolidirTime
    // then blocks both repeat turns and turning toward the player.
    if (rodaraocolidirTime == 0) {
      if (colliderTrigger.tag == "Fire") {
        rodaraocolidirTime = rodaraocolidirCooldown;
        var hitrot = Quaternion.LookRotation (-transform.position, colliderTrigger.transform.position);
        transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range (hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
      }
    }

    // The stun applies even during a knockdown. It costs only resistencia, with half the usual
    // knockback.
    if (Berserker == 0 && scapetimer == 0) {
      if (hits == 0 && colliderTrigger.gameObject.name == "KiBlastStun") {
		  if (resistencia >0) 
          	anim.CrossFade("Hit", 0.3f);
        if (resistencia <= 0)
          anim.CrossFade("caidopreaction", 0.3f);
        resistencia--;
        hits += 1;
        movetoback = movetobackcooldown[0]/2;
      }
    }
    if (invuneravel == 0) {
      if (Berserker == 0 && scapetimer == 0){
        // control stays off for one second. Only then are the −4 resistencia and the knockback
        // applied; vida drops at once.
        if (hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch") {
			control = false;
          if (resistencia >0) 
          	anim.CrossFade("Hit_001", 0.3f);
          if (resistencia <= 0)
            anim.CrossFade("caidopreaction", 0.3f);
          vida--;
          hits += 1;
          yield return new WaitForSeconds (1);
			control = true;
          resistencia -= 4;
          movetoback = movetobackcooldown[0];
        }

        if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast") {
			if (resistencia >0) 
          	anim.CrossFade("Hit", 0.3f);
          if (resistencia <= 0)
            anim.CrossFade("caidopreaction", 0.3f);
          resistencia--;
          vida--;
          hits += 1;
          movetoback = movetobackcooldown[0];
        }
      }

      // Applies whatever Berserker or scapetimer hold. It cancels every attack, escape and
      // Berserker timer before costing 4 resistencia and one vida.
      if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial") {
		  dashtimer = 0;
        combotimer = 0;
        especialtimer = 0;
        kiblasttimer =0;
        scapetimer =0;
        dasheffectobj.SetActive(false);
        Berserker =0; 
        atacando = false;
        if (resistencia > 0)
          anim.CrossFade("HitImpact", 0.3f);
		  // For example, with resistenciavalue 3, one hit takes resistencia to −1, and the next
		  // FixedUpdate starts the fall and knockdown.
		  resistencia -= 4;
          vida--;
          hits += 1;
          movetoback =movetobackcooldown[1];
      }
    }
  }

  /// <summary>
  /// After a one-second delay, starts the combo charge. Setting inattacktimer to the same length
  /// blocks wandering and turning toward the player during it.
  /// </summary>
  public IEnumerator Combo() {
    yield return new WaitForSeconds (1);
    combotimer = combocooldown;
    inattacktimer = combotimer;
  }

  /// <summary>
  /// Spawns comboObj only if the enemy can still act. It then throws four alternating punches, 0.2
  /// s each, with punchseffects[i] shown for 0.1 s, so four effects are needed.
  /// </summary>
  public IEnumerator Punchs() {
    combotimer = 0;
    int randanim = 0;
    if (control == true && invuneravel == 0) {
      GameObject combo = Instantiate (comboObj, target.transform.position, target.transform.rotation);
      combo.transform.parent = transform;
      
    }
    for (int i = 0; i < 4; i++) {
      speedbody.SetActive(false);
      if (i == 0) { 
        anim.Play ("SocoR_001");
        anim["SocoR_001"].speed =5;
        yield return new WaitForSeconds (0.1f);
		punchseffects[i].SetActive(true);
      }
      if (i == 1) { 
        anim.Play ("SocoL_001");
		anim["SocoL_001"].speed =5;
		yield return new WaitForSeconds (0.1f);
		punchseffects[i].SetActive(true);
      }
      if (i == 2) { 
        anim.Play ("SocoR_001");
		anim["SocoR_001"].speed =5;
		yield return new WaitForSeconds (0.1f);
		punchseffects[i].SetActive(true);
      }
      if (i == 3) { 
        anim.Play ("SocoL_001");
		anim["SocoL_001"].speed =5;
		yield return new WaitForSeconds (0.1f);
		punchseffects[i].SetActive(true);
      }
      yield return new WaitForSeconds (0.1f);
  		punchseffects[i].SetActive(false);
      Debug.Log (randanim);
    }
    
    speedbody.SetActive(true);
    // Re-rolled before the half-second pause. atacando and wait stay set until the pause ends.
    randomattack = Random.Range(0, 4);
    yield return new WaitForSeconds (0.5f);
    
    atacando = false;
    wait = 0;
  }

  /// <summary>
  /// The blast spawns after kiblastcooldown seconds, and only if the enemy was not knocked down
  /// meanwhile. atacando is cleared by kiblasttimer expiring in FixedUpdate, not here.
  /// </summary>
  public IEnumerator Kiblast() {
    antecipationaction = antecipationactioncooldown;
    anim.CrossFade("Kiblast", 0.3f);
    kiblasttimer = kiblastcooldown;
    inattacktimer =kiblastcooldown;
    yield return new WaitForSeconds(kiblastcooldown);
    if (control == true && invuneravel == 0) {
      
      Instantiate (kiblastObj, target.transform.position, target.transform.rotation);
    }
	randomattack = Random.Range(0, 4);
    wait = 0;
  }

  /// <summary>
  /// Starts Berserker for the whole move. The projectile spawns after one second, and a new attack
  /// is rolled after another especialcooldown seconds.
  /// </summary>
  public IEnumerator Especial() {
    antecipationaction = antecipationactioncooldown;
	 Berserker = Berserkercooldown;
    anim.CrossFade("TemporalPunch", 0.3f);
    anim["TemporalPunch"].speed =2;
    especialtimer = especialcooldown;
    inattacktimer =especialcooldown;
    yield return new WaitForSeconds (1);
    
    
    if (control == true && invuneravel == 0) {
    
      Instantiate (especialObj, target.transform.position, target.transform.rotation);
    }
    yield return new WaitForSeconds(especialcooldown);
  	randomattack = Random.Range(0, 4);
    wait = 0;
  }

  /// <summary>
  /// After a one-second delay, starts the dash charge that FixedUpdate runs. Berserker shields it
  /// from most hits.
  /// </summary>
  public IEnumerator Dash() {
  	antecipationaction = antecipationactioncooldown;
    yield return new WaitForSeconds (1);
    Berserker = Berserkercooldown;
    dashtimer = dashcooldown;
    inattacktimer =dashcooldown;
  }
  
  /// <summary>
  /// Zeroing dashtimer stops the dash charge in FixedUpdate. After half a second, all attack flags
  /// are cleared and a new attack is rolled.
  /// </summary>
  public IEnumerator AttackPunch() {
    antecipationaction = antecipationactioncooldown;
    dashtimer = 0;
    anim.CrossFade ("PowerPunch");
    anim["PowerPunch"].speed =2;

    if (control == true && invuneravel == 0) {
     
      Instantiate (dashObj, target.transform.position, target.transform.rotation);
    }

    yield return new WaitForSeconds (0.5f);
    
    
    atacipationactiontime = 0;
    
    atacando = false;
    wait = 0;
    dasheffectobj.SetActive(false);
    randomattack = Random.Range(0, 4);
   
  }


  /// <summary>
  /// Empty hook that FixedUpdate calls on every step while vida is 0 or less.
  /// </summary>
  public virtual void MenosVida(){ 
    
  }
}
