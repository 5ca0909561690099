/*
 * Drives an enemy that wanders forward, turns toward the player and launches one of four attacks
 * chosen by rand. FixedUpdate runs every timer (stun, attack cooldown, combo, power-punch dash,
 * slide toward circulartpoint) and moves or turns the body. OnTriggerEnter starts attack
 * coroutines when named zone triggers are entered, and applies hits from named impulse objects.
 * Coroutines and FixedUpdate share state only through fields: a coroutine sets a timer such as
 * powerPunchtimer, combotimer or movetopoint, and FixedUpdate acts on it in later steps. ataque
 * and attacktimer gate new attacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



[System.Serializable]
public class EnemyController1: MonoBehaviour
{


public bool control;
public int vida;
public Animation anim;

    public Transform Player;
    public float dist;
    public float distMin;
    public float distMinmax;
    public bool ataque;
    public Transform target;
    public float speed;
    /// <summary>
    /// Position at the previous FixedUpdate; the difference to it is the per-step movement that
    /// decides the idle pose and the roll reset.
    /// </summary>
    private Vector3 lastposition;
    public float rotspeed;
    public Vector3 InitialRotaion;
    public float attacktimer;
    public float attackcooldown;
    public float dashtime;
    public float dashtimecooldown;
    public GameObject dashobj;
    public float dashspeed;
    public Transform targetray;
    public float raydist;
    public LayerMask layermask;
    public float rodaraocolidirTime;
    public float rodaraocolidirCooldown;
    public bool inMoviment;
    /// <summary>
    /// Hits the enemy absorbs before a stun; ImpulsePunch and ImpulseKiblast lower it, and below
    /// zero FixedUpdate sets Stunned.
    /// </summary>
    public int Hitsresistencia;
    public int hits;
    /// <summary>
    /// Seconds until Hitsresistencia is restored to 4; held at 4 while undamaged and counted down
    /// once resistance drops.
    /// </summary>
    public float recompor;
    public bool Stunned;
    public float stunnedTime;
    public float impulsetime;
    /// <summary>
    /// Picks the next attack: 0 PowerPunch and 3 Especial from AreaLonga, 2 Kiblast from AreaMedia,
    /// 1 Combo from AreaPerto.
    /// </summary>
    public int rand;

    public float combotimer;
    public float comboCooldown;
    public GameObject comboObj;
    public int randanim;
    public float kiblasttimer;
    public float kiblastCooldown;
    public GameObject KiblastObj;
    public float powerPunchtimer;
    public float PowerPunchCooldown;
    public GameObject powerPunchObj;
    public float Especialtimer;
    public float EsspecialCooldown;
    public GameObject EspecialObj;
    public Vector3 circulartpoint;
    public float movetopoint;

    // Use this for initialization
    public void Start ()
    {
        // FindGameObjectWithTag returns null when no object has the Player tag, so Start throws
        // here in that case.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = Random.Range(0, 360);

        transform.eulerAngles = InitialRotaion;
        dashobj.active = false;
    }
    public void FixedUpdate ()
    {
        RaycastHit hit;

        float Horizontal;
        Horizontal = transform.position.x - lastposition.x;
        float Vertical = 0;

        float Up;
        Up = transform.position.z - lastposition.z;

        Vector3 movement = new Vector3(Horizontal, Vertical, Up);
        lastposition = transform.position;
        // Stun begins on the step after resistance falls below zero; after the first stun its
        // length is reset to 5 seconds each time.
        if (Hitsresistencia < 0) { Stunned = true; }
        if(Stunned) stunnedTime -= Time.deltaTime;

        if(stunnedTime < 0)
        {
            Stunned = false;
            stunnedTime = 5;
        }
        // Pins the slide target to this height, flattening the random point Kiblast picks around
        // the player onto that plane.
        circulartpoint.y = -1.53f;
        if(movetopoint > 0)
        {
           anim.CrossFade("dash_001");
            movetopoint -= Time.deltaTime;
            ataque = true;
            // Slerp with t = deltaTime covers that fraction of the remaining way each step; at a
            // 0.02 s step, one second of 50 steps closes about 64% (1 - 0.98^50).
            transform.position = Vector3.Slerp(transform.position, circulartpoint, Time.deltaTime);
        }
        if(movetopoint < 0)
        {
            // Kiblast ends by setting movetopoint to 1, so once one runs the enemy loops: fire,
            // slide about a second, fire again, without checking ataque.
            StartCoroutine(Kiblast());
            movetopoint = 0;
        }
          
        if(attacktimer > 0) attacktimer -= Time.deltaTime;

        if (attacktimer < 0) attacktimer = 0;

        if(combotimer > 0)
        {
            combotimer -= Time.deltaTime;
            // t is redeclared as 0.3 on every pass, so it never drops below zero. randanim keeps
            // the strike Combo picked, and each pass only moves forward at a tenth of speed.
            for(int i = 0; i < 4;i ++)
            {
                float t = 0.3f;
                if (t > 0)
                {
                    t -= Time.deltaTime;
                    // Four passes run per step, so the creep totals 0.4 × speed per second; with
                    // speed 5 that is 2 units per second.
                    transform.position += transform.forward * Time.deltaTime * speed / 10;
                }
                if (t < 0) randanim = Random.Range(0, 4);
                if (randanim == 0) { anim.CrossFade("SocoR"); anim["SocoR"].speed = 3; }
                if (randanim == 1) { anim.CrossFade("SocoL"); anim["SocoL"].speed = 3; }
                if (randanim == 2) { anim.CrossFade("ChuteR"); anim["ChuteR"].speed = 3; }
                if (randanim == 3) { anim.CrossFade("ChuteL"); anim["ChuteL"].speed = 3; }

                
            }
        }
        if (combotimer < 0) combotimer = 0;
        if (powerPunchtimer > 0)
        {
            dashobj.active = true;
            powerPunchtimer -= Time.deltaTime;
        }

        if(powerPunchtimer < 0)
        {
            dashobj.active = false;
            inMoviment = true;
            ataque = false;
            powerPunchtimer = 0;
        }
// The dash advances only while attacktimer is zero, and powerPunchtimer is lowered here a second
// time, so with PowerPunchCooldown 2 an unbroken dash lasts about 1 second. Clearing ataque lets
// the distMin check start a Kiblast mid-dash.
if(powerPunchtimer > 0 && attacktimer == 0)
        {
            ataque = false;
            Debug.Log("nanananananana");
            powerPunchtimer -= Time.deltaTime;
            transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

            Debug.DrawRay(targetray.position, targetray.forward * raydist, Color.green);
            if (Physics.Raycast(targetray.position, targetray.forward, out hit, raydist, layermask))
            {
                anim.CrossFade("PowerPunch");
                anim["PowerPunch"].speed = 2;
                Debug.Log("Hit");
                StartCoroutine(AttackPunch());
                // Each ray hit pauses the dash for half a second, after which the ray can hit
                // again while powerPunchtimer lasts.
                attacktimer = .5f;
            }
        }
        
        
 

        // Example: from 4, the first hit starts recompor counting down from 4; five hits within
        // those 4 seconds reach -1 and stun, otherwise resistance snaps back to 4 when recompor
        // passes zero.
        if (Hitsresistencia < 0 && recompor < 0) Hitsresistencia = 4;
        if (Hitsresistencia < 4) recompor -= Time.deltaTime;
        if (recompor < 0) Hitsresistencia = 4;
        if (Hitsresistencia == 4) recompor = 4;

        if (Stunned == false)
        {
            // Kiblast does not restore inMoviment, so after a kiblast the enemy moves only by the
            // slide.
            if (inMoviment)
            {
                transform.Translate(Vector3.forward * Time.deltaTime * speed);
                anim.CrossFade("dash_001");
            }
            dist = Vector3.Distance(Player.position, transform.position);

            if (!ataque)
            {
                if (dist < distMinmax)
                {
                    Quaternion rotation = Quaternion.LookRotation(Player.position - transform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, rotspeed * Time.deltaTime);
                }
                // Inside distMin, a kiblast coroutine is started once and ataque is set so no
                // other starts until it finishes.
                if (dist < distMin) { StartCoroutine(Kiblast()); ataque = true; }

            }
            // During an attack the enemy keeps turning toward the player at any distance, not only
            // inside distMinmax.
            if (ataque == true)
            {

                    Quaternion rotation2 = Quaternion.LookRotation(Player.position - transform.position, transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation2, rotspeed * Time.deltaTime);

            }

            // dashtime is never changed in this class, so the idle pose depends on its inspector
            // value being zero.
            if(movement == Vector3.zero && attacktimer == 0 && dashtime == 0)anim.CrossFade("pose");
            
        }
        // Rebuilding the rotation from forward with the default world up drops any roll about the
        // forward axis.
        if (movement != Vector3.zero) transform.rotation = Quaternion.LookRotation(transform.forward);

        // Only the Fire reaction waits for this cooldown; the boundary turns run regardless.
        if(rodaraocolidirTime > 0) rodaraocolidirTime -= Time.deltaTime;
        if (rodaraocolidirTime < 0) rodaraocolidirTime = 0;


    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which allows the 0.1 s wait before
    /// hits is cleared.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Only the branch matching rand can fire, and it needs attacktimer at zero and no running
        // attack; the started coroutine rerolls rand.
        if (rand == 0 && colliderTrigger.name == "AreaLonga" && attacktimer == 0 && ataque == false) { StartCoroutine(PowerPunch()); ataque = true; }
        if (rand == 3 && colliderTrigger.name == "AreaLonga" && attacktimer == 0 && ataque == false) { StartCoroutine(Especial()); ataque = true; }
        if (rand == 2 && colliderTrigger.name == "AreaMedia" && attacktimer == 0 && ataque == false) { StartCoroutine(Kiblast()); ataque = true; }
        if (rand == 1 && colliderTrigger.name == "AreaPerto")
        {
            Debug.Log("asas");
            if (attacktimer == 0 && ataque == false) { StartCoroutine(Combo()); ataque = true; }
        }

        if (rodaraocolidirTime == 0 &&  colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            // The new yaw is random within 50 degrees either side of hitrot's y angle.
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range( hitrot.eulerAngles.y -50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        if (colliderTrigger.name == "LimiteDaFaseUp")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            // Unity yaw 0 faces +Z and 90 faces +X, so Up turns toward -Z, Down toward +Z, Left
            // toward +X and Right toward -X. Integer Random.Range excludes its upper bound.
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(100, 260), transform.rotation.z);
        }
        if (colliderTrigger.name == "LimiteDaFaseDown")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(-80, 80), transform.rotation.z);
        }
        if (colliderTrigger.name == "LimiteDaFaseLeft")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(10, 170), transform.rotation.z);
        }
        if (colliderTrigger.name == "LimiteDaFaseRight")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            transform.rotation = Quaternion.Euler(transform.rotation.x, Random.Range(190, 350), transform.rotation.z);
        }


        if (colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                Hitsresistencia--;

            // Unstunned, Impulse runs with whatever impulsetime is left, often 0; only stunned
            // hits read the pushing object's ImpulseTime.
            if (Stunned == false) {
                anim.CrossFade("Hit");
                StartCoroutine(Impulse());
            }
                if (Stunned == true)
                {
                    anim.CrossFade("HitImpact");
                    impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
                    StartCoroutine(Impulse());
                    Debug.Log("hahahahaha");

                }
            }
       

        // hits makes simultaneous ImpulseKiblast triggers count once; it returns to 0 when any
        // OnTriggerEnter run ends its 0.1 s wait.
        if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
        {
   
            anim.CrossFade("Hit");
            
            Hitsresistencia--;

            impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
            StartCoroutine(Impulse());
            hits++;


        }
        if (colliderTrigger.gameObject.name == "ImpulseEspecial")
        {

            anim.CrossFade("HitImpact");

            impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
            StartCoroutine(Impulse());
        }
        yield return new WaitForSeconds(0.1f);

        hits = 0;
    }

    public void OnTriggerStay(Collider colliderTrigger)
    {

    }

    /// <summary>
    /// Waits impulsetime seconds, then detaches the enemy from any parent and clears impulsetime
    /// for the next hit.
    /// </summary>
    public IEnumerator Impulse()
    {
        yield return new WaitForSeconds(impulsetime);
        transform.parent = null;
        Debug.Log("hahahahaha");
        impulsetime = 0;

    }


    public IEnumerator Ataque()
    {
        inMoviment = false;
       
        yield return new WaitForSeconds(2);

        Instantiate(KiblastObj, target.transform.position, target.transform.rotation);


        yield return new WaitForSeconds(1);


        inMoviment = true;
        ataque = false;
    }


    /// <summary>
    /// Runs 4 s in all; the EspecialObj spawned at 3 s is parented to the enemy, so it follows its
    /// moves and turns.
    /// </summary>
    public IEnumerator Especial()
    {
        rand = Random.Range(0, 4);
        inMoviment = false;
        yield return new WaitForSeconds(1);
        attacktimer = attackcooldown;
        anim.CrossFade("FinalFlash");
   
        yield return new WaitForSeconds(2);
       var atk = Instantiate(EspecialObj, target.transform.position, target.transform.rotation);
        atk.transform.parent = transform;

        yield return new WaitForSeconds(1);


        inMoviment = true;
        ataque = false;
    }

    /// <summary>
    /// combotimer drives the strike loop in FixedUpdate, which plays the strike randanim picks
    /// here.
    /// </summary>
    public IEnumerator Combo()
    {
        rand = Random.Range(0, 4);
        inMoviment = false;
        yield return new WaitForSeconds(1);
        randanim = Random.Range(0, 4);
        combotimer = comboCooldown;
        attacktimer = attackcooldown;
        var atk = Instantiate(comboObj, target.transform.position, target.transform.rotation);
        atk.transform.parent = transform;

        yield return new WaitForSeconds(1);


        inMoviment = true;
        ataque = false;
    }

    /// <summary>
    /// Leaves inMoviment false; FixedUpdate runs the dash from powerPunchtimer and restores
    /// movement when the timer ends.
    /// </summary>
    public IEnumerator PowerPunch()
    {
        rand = Random.Range(0, 4);
        inMoviment = false;
        yield return new WaitForSeconds(1);
        powerPunchtimer = PowerPunchCooldown;


    }
    public IEnumerator AttackPunch()
    {
        yield return new WaitForSeconds(.3f);
        Instantiate(powerPunchObj, target.transform.position, target.transform.rotation);

    }

    public IEnumerator Kiblast()
    {
        // insideUnitSphere * 10 gives a point up to 10 units from the origin; adding the player
        // position centres it on the player.
        circulartpoint = Random.insideUnitSphere * 10;
        circulartpoint += Player.transform.position;
        rand = Random.Range(0, 4);
        inMoviment = false;
        yield return new WaitForSeconds(1);
        attacktimer = attackcooldown;
        anim.CrossFade("Kiblast");
        yield return new WaitForSeconds(0.3f);
         Instantiate(KiblastObj, target.transform.position, target.transform.rotation);


        yield return new WaitForSeconds(1);

        // ataque is cleared here, but the slide started by movetopoint sets it again on the next
        // step.
        ataque = false;
        movetopoint = 1;
    }
}
