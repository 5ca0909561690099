/*
 * Controls a player character with cross-platform input and legacy Animation clips. Update
 * converts button input into dash, combo attack, ki blast and special actions, mostly by setting
 * timers. FixedUpdate counts those timers down, moves the body, chooses the run or idle clip, and
 * closes each state once its timer passes below zero. A timer at zero means ready, so every action
 * checks it before starting. OnTriggerEnter is a coroutine that handles named hit objects with
 * stuns, hit clips and a delayed unparenting. The spawn helpers place prefabs at the target
 * object's pose.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerController4 : MonoBehaviour
{
    public Animation anim;
    public Transform myTransform;
    public float speed;
    public float rotspeed;
    public bool movemento;
    public float attacktimer;
    public float attackcooldown;
	public float ComboAttackTimer;
	public float ComboAttackCooldown;
	/// <summary>
	/// Light attack counter; reaching 4 makes FixedUpdate reset it and pause combos for 0.3
	/// seconds.
	/// </summary>
	public int AttackHits;
	
    public GameObject Kiblast;

    public GameObject target;

    /// <summary>
    /// Stays positive for the whole dash. Nothing counts it down; Update sets -0.1 when Dash is let
    /// go.
    /// </summary>
    public float dashtime;
    public float dashtimecooldown;
    public GameObject dashobj;
    public float dashspeed;

    public bool stopanim;

    public Transform targetray;
    public float raydist;
    public LayerMask layermask;
    public GameObject HitPunch;
    public GameObject HitPunch1;
    public GameObject especial;

    public int randanim;
    /// <summary>
    /// Hits left before a stun, refilled to 4 by the recovery countdown.
    /// </summary>
    public int Hitsresistencia;

public int hits;
/// <summary>
/// Drains while resistance is under 4; it is reset to recomportime only while resistance is full.
/// </summary>
public float recompor;
public float recomportime;
    public bool Stunned;
    public float stunnedTime;
    /// <summary>
    /// While above zero, blocks running, idle and dash punches in FixedUpdate.
    /// </summary>
    public float hitado;
    public Vector3 movement;

    /// <summary>
    /// Dash hold time; attacks made at 0.15 or more of charge do not count toward the combo.
    /// </summary>
    public float chargeatk;
    public float atkmovetimer;
    public float atkmovecooldown;

    /// <summary>
    /// Written by dashes and the special; while it is true, hits play no reaction clip.
    /// </summary>
    public bool berserkermode;

    public float kiblasttimer;
    public float kiblastcooldown;

    public float especialtime;
    public float especialcooldown;

    /// <summary>
    /// Set by a ki blast and cleared when Kiblast is released; running is blocked meanwhile.
    /// </summary>
    public bool pressed;
    /// <summary>
    /// Hides the dash object and layers the clips: run 0, attacks 1, hit reactions 2, so higher
    /// layers override lower ones.
    /// </summary>
    public virtual void Start() {
    	
		dashobj.active=false;

        anim["dash_001"].layer = 0;
        anim["SocoL"].layer = 1;
		anim["SocoR"].layer = 1;
		anim["ChuteL"].layer = 1;
		anim["ChuteR"].layer = 1;
        anim["Hit"].layer = 2;
        anim["HitImpact"].layer = 2;
    }

    public virtual void FixedUpdate() {

     
        float x = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
        float y = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
        // The direction decides facing and the idle check; the run step below normalizes it.
        movement = new Vector3(x * Time.deltaTime * speed, 0, y * Time.deltaTime * speed);

        RaycastHit hit;
        hit = new RaycastHit();



        // The lunge started by Attack moves forward at speed/2 and stops the run clip.
        if(atkmovetimer>0)
        {
        	atkmovetimer -= Time.deltaTime;
        	anim.Stop("dash_001");

        	transform.position = transform.position + transform.forward * Time.deltaTime * speed/2;
        }


        if(atkmovetimer<0)
        	atkmovetimer = 0;

        // Checked every step, so resistance below zero also keeps the stun on.
        if(Hitsresistencia<=0)
        	Stunned = true;


        if(Stunned)
        	stunnedTime -= Time.deltaTime;

        // Each later stun lasts one second, since the timer restarts at 1.
        if(stunnedTime<0)
        {
        	Stunned=false;
            stunnedTime=1;
        }

    	if(attacktimer>0)
        	attacktimer -= Time.deltaTime;

    	if(attacktimer<0)
        	attacktimer = 0;

        if(ComboAttackTimer>0)
        	ComboAttackTimer -= Time.deltaTime;

    	if(ComboAttackTimer<0)
        	ComboAttackTimer = 0;

        // The fourth counted attack resets the counter and overrides the combo cooldown with 0.3.
        if(AttackHits==4)
        {
        	AttackHits = 0;
        	ComboAttackTimer = 0.3f;
        }

            // Example: recomportime 3 and a hit at time 0 refill resistance near time 3, even if
            // more hits land before then.
            if (Hitsresistencia <= 0 && recompor<0)
            Hitsresistencia = 4;

            if (Hitsresistencia < 4)
            recompor -= Time.deltaTime;

            if(recompor<0)
            Hitsresistencia = 4;

            if (Hitsresistencia == 4)
            recompor = recomportime;


        // Forward motion continues at dashspeed until Update drives dashtime negative.
        if (dashtime > 0)
        {
        	berserkermode=true;

            transform.position = transform.position + transform.forward * Time.deltaTime * dashspeed;
			dashobj.active=true;

        }

        // Dash end clears berserkermode and hides the dash object.
        if (dashtime < 0)
        {
        	berserkermode=false;
        	dashtime = 0;
			dashobj.active=false;
        }
        if (hitado > 0)
            hitado-=Time.deltaTime;

        if (hitado < 0)
            hitado = 0;

        if(kiblasttimer>0)
            kiblasttimer-=Time.deltaTime;

        if(kiblasttimer<0)
        {
            kiblasttimer=0;
        }

        // Competes with the Especial coroutine for berserkermode; the later write wins.
        if(especialtime>0)
        {
        	especialtime-=Time.deltaTime;
        	berserkermode=true;
        }

        if(especialtime<0)
        {
        	especialtime=0;
        	berserkermode=false;
        }

        // Control is skipped during hit reactions and stuns.
        if (hitado == 0 && Stunned == false)
        {
           
           // The run step is speed/100 per physics step, not scaled by frame time, and is blocked
           // by a held ki blast, attacks, dashes and the special.
           if(pressed==false)
           {
				if (attacktimer == 0 && ComboAttackTimer == 0)
                    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") != 0)
                    {
                        if (dashtime == 0)
                        if(especialtime==0)
                        {
                        transform.position = transform.position + movement.normalized/100 * speed;

                        anim.Play("dash_001");

                        }

                        movemento = true;
                    }
           }

				    // Idle needs zero input and every timer at zero.
				    if (movement == Vector3.zero && attacktimer == 0 && dashtime == 0 && kiblasttimer==0 && especialtime==0 && ComboAttackTimer==0)
				    {
				        anim.CrossFade("pose");
				    }


				        // Keeps only the quaternion's y and w parts, which limits the rotation to
				        // the vertical axis.
				        Quaternion rotation = transform.rotation;
				        rotation.x = 0;
				        transform.rotation = rotation;
				        rotation = transform.rotation;
				        rotation.z = 0;
				        transform.rotation = rotation;

				        // raycast to hit enemy
				

				        if (dashtime > 0 && attacktimer==0)
				        {
				            // A ray hit during a dash plays the power punch. attacktimer 0.5 stops
				            // a retrigger, and every hit halves dashspeed: 30, 15, 7.5.
				            Debug.DrawRay(targetray.position, targetray.forward * raydist, Color.green);

				            if (Physics.Raycast(targetray.position, targetray.forward, out hit, raydist, layermask))
				            {
				                anim.CrossFade("PowerPunch");
				                anim["PowerPunch"].speed=2f;
				                Debug.Log("Hit");
				                StartCoroutine(AttackPunch());
				                attacktimer = 0.5f;

				                dashspeed /= 2;
				            }
				        }
				    
        }

        // Not applied while stunned or attacking, so a lunge keeps its heading.
        if (Stunned == false && attacktimer == 0 && movement!=Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(movement);
        }
    }

    public virtual void Update() {

// Releasing Dash clears the charge and ends the dash through a negative dashtime.
if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Dash"))
{
            chargeatk = 0;
            dashtime=-0.1f;
}

if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonUp("Kiblast"))
{
    pressed=false;
}

if (Stunned == false)
{

            // Charge grows on every held frame, even during a dash.
            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash"))
                chargeatk += Time.deltaTime;

    // Only a dash from dashtime 0 starts, always at speed 30.
    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Dash") && dashtime == 0)
    {

        anim.CrossFade("dash_001");
        dashspeed = 30;
        dashtime = dashtimecooldown;

    }

    // A press or a hold both fire, so holding Attack repeats once per ComboAttackCooldown.
    if(ComboAttackTimer==0)
    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Attack") || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Attack"))
    {

            if (chargeatk >= 0.15f)
                {

                }
            else
            {
                AttackHits++;
            }

            ComboAttackTimer = ComboAttackCooldown;
            // The integer overload gives 0 to 3, matching the four clips in Attack.
            randanim = Random.Range(0, 4);
            Attack();
    }

    // A held Kiblast refires once kiblastcooldown runs out.
    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Kiblast") && kiblasttimer==0)
    {
    	pressed=true;
        anim.CrossFade("Kiblast");
        anim["Kiblast"].speed=1f;
        kiblasttimer=kiblastcooldown;
        KiBlast();
    }

    // Only a fresh press fires, and only with the attack and special timers at zero.
    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Especial") && attacktimer == 0 && especialtime == 0)
    {
        Debug.Log("aaasasas");
        anim.CrossFade("FinalFlash");
        anim["FinalFlash"].speed=1f;
        especialtime=especialcooldown;
        StartCoroutine(Especial());
    }

    // Pauses the player in the editor.
    if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButtonDown("Pause"))
    {
        Debug.Break();
    }

}

    }

    /// <summary>
    /// A coroutine per trigger entry; its waits delay unparenting, and several runs can be active
    /// at once.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        int impulsetime=0;

        // Costs one resistance and starts a 0.1 second hit reaction.
        if (colliderTrigger.gameObject.name=="ImpulsePunchEnemy")
        {

            hitado=0.1f;
            Hitsresistencia--;

            if(Hitsresistencia==0)
                Stunned=true;

            if (Stunned == false)
            {
                anim.CrossFade("Hit");
                yield return new WaitForSeconds(0.05f);
                transform.parent = null;
            }

            if (Stunned == true)
            {
              if (berserkermode==false)
                anim.CrossFade("HitImpact");

                // Cast to int, so a tempodeimpulso of 2.7 waits 2 seconds.
                impulsetime = (int)colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;

                yield return new WaitForSeconds(impulsetime);

                transform.parent = null;
            }
        }

        // Only one ki blast reacts at a time; hits is cleared at the end of every run.
        if (hits==0)
        {
           if (colliderTrigger.gameObject.name=="ImpulseKiblast")
            {
                hitado=0.2f;

                if(berserkermode==false)
                    anim.CrossFade("Hit");

                impulsetime = (int)colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;

                yield return new WaitForSeconds(impulsetime);

                transform.parent = null;

                hits++;
            }
        }

        // Stuns at once, whatever resistance is left.
        if(colliderTrigger.gameObject.name=="ImpulseEspecial")
        {
        	hitado=0.2f;
        	Stunned=true;

            if(berserkermode==false)
        	anim.CrossFade("HitImpact");

            impulsetime = (int)colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;

        	yield return new WaitForSeconds(impulsetime);

        	transform.parent = null;
        }
        yield return new WaitForSeconds(0.1f);
        hits = 0;

    }

	/// <summary>
	/// Spawned at target, the shared spawn point for attack prefabs.
	/// </summary>
	public virtual void KiBlast(){
			Instantiate(Kiblast, target.transform.position, target.transform.rotation);
	}

	/// <summary>
	/// Spawns the power punch's hit object 0.3 seconds after the ray hit.
	/// </summary>
	public virtual IEnumerator AttackPunch(){
			yield return new WaitForSeconds(0.3f);
			Instantiate(HitPunch, target.transform.position, target.transform.rotation);
	}

	/// <summary>
	/// Starts the lunge, plays the clip picked by randanim at speed 5, then spawns HitPunch1
	/// immediately.
	/// </summary>
	public virtual void Attack(){

        atkmovetimer = atkmovecooldown;

		        if (randanim == 0) {
		            anim.CrossFade ("SocoR");
		            anim ["SocoR"].speed = 5;
		        }
		        
		
		
		        if (randanim == 1) {
		            anim.CrossFade ("SocoL");
		            anim ["SocoL"].speed = 5;
		        }
		
		
		        if (randanim == 2) {
		            anim.CrossFade ("ChuteR");
		            anim ["ChuteR"].speed = 5;
		        }
		
		
		        if (randanim == 3) {
		            anim.CrossFade ("ChuteL");
		            anim ["ChuteL"].speed = 5;
		        }

		
		Instantiate (HitPunch1, target.transform.position, target.transform.rotation);
	}

	/// <summary>
	/// berserkermode is on for 3 seconds; the special prefab spawns after 2.
	/// </summary>
	public virtual IEnumerator Especial(){
			
            berserkermode=true;
			yield return new WaitForSeconds(2);
			GameObject atk = (GameObject)Instantiate(especial, target.transform.position, target.transform.rotation);
			yield return new WaitForSeconds(1);
            berserkermode=false;
	}
}
