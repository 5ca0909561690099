    /*
     * Drives an enemy that chases the player, picks random melee and projectile attacks, and
     * reacts to hits. FixedUpdate pins it to a fixed height, counts down its timers, and moves,
     * turns or attacks from the distance to the player. OnTriggerEnter starts attacks by trigger
     * name and applies incoming hits. The attack coroutines share state with FixedUpdate through
     * ataque, inMoviment, attacktimer and the rand and randclosecombat rolls: they clear
     * inMoviment and set attacktimer, and they restore the flags when they end. Hits lower
     * Hitsresistencia, and at zero the enemy is Stunned until stunnedTime runs out.
     */
    using UnityEngine;
    using System.Collections;

    [System.Serializable]
    public class EnemyController3 : MonoBehaviour {
	public bool control ;
public int vida;

public Animation anim;
public Transform Player;
public float dist;
public float distMin;
public float distMinmax;
public bool ataque;
public Transform target;
public float speed;
public float rotspeed;
public Vector3 InitialRotaion;
/// <summary>
/// Many checks test attacktimer == 0 exactly, so FixedUpdate clamps it to zero once it counts
/// below.
/// </summary>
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
public int Hitsresistencia;
/// <summary>
/// Gates ImpulseKiblast hits; OnTriggerEnter sets it back to zero 0.1 s after each contact.
/// </summary>
public int hits;
public int GeneralHits;
public float recomporhits;
public float recompor;
public bool Stunned;
public float stunnedTime;
public float impulsetime;
/// <summary>
/// Roll from 0 to 3 that selects which trigger name starts which attack in OnTriggerEnter; it is
/// rolled again by every attack coroutine except Kiblast's caller paths, which also reroll it.
/// </summary>
public int rand;
/// <summary>
/// 1 selects close-combat behaviour and 0 selects evasion behaviour; rolled as 0 or 1 because the
/// integer Random.Range excludes its maximum.
/// </summary>
public int randclosecombat;
public float evasion;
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

public bool berserkermode;
public Vector3 circulartpoint;
public float movetopoint;
private Vector3 lastposition;

public void Start() 
{
    // Needs an object tagged Player in the scene, because Player is read on every FixedUpdate
    // step.
    Player = GameObject.FindGameObjectWithTag("Player").transform;
    InitialRotaion = transform.eulerAngles;
    // Integer Random.Range gives a heading from 0 to 359 degrees, so each enemy starts facing its
    // own way.
    InitialRotaion.y = Random.Range(0, 360);
    transform.eulerAngles = InitialRotaion;
    dashobj.active = false;
    // In legacy Animation a higher layer takes precedence, so punch and kick clips (layer 1) play
    // over the dash (layer 0), and hit clips (layer 2) override both.
    anim["dash_001"].layer = 0;
    anim["SocoL"].layer = 1;
    anim["SocoR"].layer = 1;
    anim["ChuteL"].layer = 1;
    anim["ChuteR"].layer = 1;
    anim["Hit"].layer = 2;
    anim["HitImpact"].layer = 2;
}

public void FixedUpdate () {
RaycastHit hit;
// Horizontal displacement since the previous step; the idle pose near the end plays only when this
// is zero.
Vector3 move = new Vector3(transform.position.x - lastposition.x, 0, transform.position.z - lastposition.z);
lastposition = transform.position;

if (Hitsresistencia <= 0)
    Stunned = true;

if (Stunned)
    stunnedTime -= Time.deltaTime;

// After the first stun, stunnedTime is reset to 5, so later stuns last 5 s; at a 0.02 s step that
// is 250 steps.
if (stunnedTime < 0)
    {
        Stunned = false;
        stunnedTime = 5;
    }


Vector3 position = transform.position;
// Height is forced every step, and circulartpoint takes the same y so the slide toward it stays on
// that plane.
position.y = -1.53f;
transform.position = position;
circulartpoint.y = transform.position.y;

// While movetopoint counts down, the enemy slides toward circulartpoint. When it drops below zero,
// Kiblast starts once and the value is zeroed so it does not repeat.
if (movetopoint > 0)
    {
        anim.CrossFade("dash_001");
         movetopoint -= Time.deltaTime;
        ataque = true;
         transform.position = Vector3.Slerp (transform.position, circulartpoint, Time.deltaTime * speed);
    }
if (movetopoint < 0)
    {
        StartCoroutine (Kiblast ());
        movetopoint = 0;
    }

// Clamping matters: 0.01 minus a 0.02 step gives -0.01, which would fail every attacktimer == 0
// test until it is reset to 0.
if (attacktimer > 0)
    attacktimer -= Time.deltaTime;
if (attacktimer < 0)
    attacktimer = 0;

// While the combo runs, each step makes four passes. Each pass nudges the enemy forward by
// deltaTime*speed/10 and crossfades the clip chosen by randanim at triple speed.
if (combotimer > 0)
    {
        combotimer -= Time.deltaTime;
        for (int i = 0; i < 4; i++)
            {
                float timer = 0.3f;
                if(timer > 0)
                    {
                        timer -= Time.deltaTime;
                        transform.position = transform.position + transform.forward* Time.deltaTime*speed/10;
                    }
                if(timer < 0)
                    randanim = Random.Range(0,4);    

                if (randanim == 0)
                    {
                        anim.CrossFade ("SocoR");
                        anim ["SocoR"].speed = 3;
                    }
                if (randanim == 1)
                    {
                        anim.CrossFade ("SocoL");
                        anim ["SocoL"].speed = 3;
                    }
                if (randanim == 2)
                    {
                        anim.CrossFade ("ChuteR");
                        anim ["ChuteR"].speed = 3;
                    }
                if (randanim == 3)
                    {
                        anim.CrossFade ("ChuteL");
                        anim ["ChuteL"].speed = 3;
                    }
            }   
    }
if (combotimer < 0)
    combotimer = 0;

// A positive powerPunchtimer shows dashobj. Once it falls below zero, the power punch ends: the
// object is hidden, and movement and attack flags are restored.
if (powerPunchtimer > 0)
    {
        dashobj.active = true;
        powerPunchtimer -= Time.deltaTime;
    }

if (powerPunchtimer < 0)
    {
        dashobj.active = false;
        inMoviment = true;
        ataque = false;
        berserkermode = false;
        powerPunchtimer = 0;
    }

if(Stunned == false )
{
//bloco do dash
if(powerPunchtimer>0 && attacktimer == 0)
    {
        Debug.Log("nanananananana");
        // A second decrement in the same step, so while this block runs the timer drains twice as
        // fast; for example, a PowerPunchCooldown of 2 ends in about 1 s.
        powerPunchtimer -= Time.deltaTime;
        transform.Translate(Vector3.forward*Time.deltaTime*dashspeed);
        Debug.DrawRay(targetray.position, targetray.forward*raydist, Color.green);
        
        // On a ray hit, the PowerPunch clip plays, AttackPunch spawns the punch after 0.3 s, and
        // attacktimer 0.5 keeps this block from firing again until it counts back to zero.
        if(Physics.Raycast(targetray.position, targetray.forward, out hit, raydist, layermask.value) )
            {
                anim.CrossFade("PowerPunch");
                anim ["PowerPunch"].speed = 2;
                Debug.Log("Hit");
                StartCoroutine(AttackPunch());
                attacktimer = 0.5f;

            }
    }
}
// Hitsresistencia regenerates to 4. While it is below 4, recompor counts down, and at 4 recompor
// resets to 4 s; so one hit taking it from 4 to 3 is restored about 4 s later.
if (Hitsresistencia < 0 && recompor < 0)
    Hitsresistencia = 4;
if (Hitsresistencia < 4)
    recompor -= Time.deltaTime;
if (recompor < 0)
    Hitsresistencia = 4;
if (Hitsresistencia == 4)
    recompor = 4;


//correr mecanica randomica;
dist = Vector3.Distance(Player.position, transform.position);

// Moves along the current facing, not toward the player; the rotation code elsewhere decides where
// that is.
if(ataque == false && dist > distMin && Stunned == false && inMoviment == true)
    {
        transform.Translate(Vector3.forward*Time.deltaTime*speed);
        anim.CrossFade("dash_001");
    }
// Slerp clamps its t to 1, so the value 100 makes the enemy face the player at once.
if (ataque == false && randclosecombat == 1 && dist < distMinmax && attacktimer == 0 )
    {
        Quaternion targetrotation = Quaternion.LookRotation(Player.position - transform.position , transform.up * Time.deltaTime);
        transform.rotation = Quaternion.Slerp(transform.rotation, targetrotation, 100   );

    }


                    //evasao
if (evasion == 0 && randclosecombat == 0 && dist < distMin)
    evasion = 2;

// Evasion: with more than 8 GeneralHits in evasion mode, it runs forward while turning toward a
// fresh random point with x and z from -20 to 19 each step.
if(GeneralHits > 8 && ataque == false && randclosecombat == 0  && evasion >0 )
    {
        transform.Translate(Vector3.forward*Time.deltaTime*speed);
        var direction = new Vector3(Random.Range (-20, 20),  transform.position.y, Random.Range(-20, 20)) - transform.position;
	var roteteg = Quaternion.LookRotation(direction*30, transform.up * Time.deltaTime);
        transform.rotation = Quaternion.Slerp (transform.rotation, roteteg, rotspeed * Time.deltaTime);  
        anim.CrossFade("dash_001");
    }

// GeneralHits is cleared 5 s after it goes above 7, which ends evasion running and lets mode-0
// attacks resume.
if (GeneralHits > 7)
    recomporhits -= Time.deltaTime;
if (recomporhits < 0)
{
    recomporhits = 5;
    GeneralHits = 0;
}


if (evasion > 0)
    evasion -= Time.deltaTime;
// When the evasion window ends, the behaviour mode is rolled again as 0 or 1.
if (evasion < 0)
    {
        randclosecombat = Random.Range(0,2);
        evasion = 0;
    }

            //ataques
if(ataque == false && randclosecombat == 1 && attacktimer == 0 && dist < distMin)
{
    // inMoviment is cleared whichever attack is picked.
    var randattack = Random.Range(0,2);
    
    if (randattack == 0)
        StartCoroutine (Combo());
    if (randattack == 1)
        StartCoroutine (Kiblast());
        inMoviment = false;
}

// Mode-0 attacks happen only while GeneralHits is under 7, so an enemy hit often evades instead.
if(ataque == false && GeneralHits < 7 && randclosecombat == 0 && attacktimer == 0 && dist < distMin)
{
    var randattackcc = Random.Range(0,2);
    
    if (randattackcc == 0)
        StartCoroutine (Combo());
    if (randattackcc == 1)
        StartCoroutine (Kiblast());
        inMoviment = false;
}
   // While an attack runs, it turns toward the player at rotspeed rather than snapping.
   if(ataque == true)
    {
        Quaternion targetRotation = Quaternion.LookRotation(Player.position - transform.position , transform.up * Time.deltaTime);
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotspeed * Time.deltaTime);
    }

if(move == Vector3.zero && attacktimer == 0 && dashtime == 0)
anim.CrossFade("pose");

//rotação de acordo com o movimento
if (move != Vector3.zero)
{
 // Rebuilds the rotation from the forward vector with world up, which keeps the heading and drops
 // any roll.
 transform.rotation = Quaternion.LookRotation(transform.forward);
}

// Clamped to exactly zero because the Fire turn in OnTriggerEnter needs rodaraocolidirTime == 0.
if (rodaraocolidirTime > 0)
    rodaraocolidirTime -= Time.deltaTime;
if (rodaraocolidirTime < 0)
    rodaraocolidirTime = 0;




}



/// <summary>
/// Runs as a coroutine: it handles the contact, then waits 0.1 s and clears hits, so only one
/// ImpulseKiblast contact counts per window. In mode 0, the rand values 0 and 3 act on AreaLonga, 2
/// on AreaMedia and 1 on AreaPerto.
/// </summary>
public IEnumerator OnTriggerEnter(Collider colliderTrigger) {
if(randclosecombat == 0)
    {
        

        //powerpunch
        if (rand == 0 && colliderTrigger.name == "AreaLonga" && attacktimer == 0 && ataque == false)
            {
                StartCoroutine (PowerPunch());
                ataque = true;
            }

        //especial
        if (rand == 3 && colliderTrigger.name == "AreaLonga" && attacktimer == 0 && ataque == false)
            {
                StartCoroutine (Especial());
                ataque = true;
            }

        //kiblast
        if (rand == 2 && colliderTrigger.name == "AreaMedia" && attacktimer == 0 && ataque == false)
            {
                StartCoroutine (Kiblast());
                ataque = true;
            }

        //combo
        if (rand == 1 && colliderTrigger.name == "AreaPerto")
            {
                Debug.Log("asas");
                if (attacktimer == 0 && ataque == false)
                    {
                        StartCoroutine (Combo()); 
                        ataque = true;
                    }
            }

    } 

    //mudar de direçao fixo e a rodar
   


if(rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
    {
        // The cooldown stops repeated Fire contacts from re-rolling the heading until
        // rodaraocolidirTime returns to zero.
        rodaraocolidirTime = rodaraocolidirCooldown;
        Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
        // The yaw is picked within 50 degrees on either side of hitrot's yaw.
        transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range( hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y +50), transform.rotation.z);
    }
// Each limit trigger picks a random yaw from its own integer range (maximum excluded) and restarts
// the turn cooldown.
if (colliderTrigger.name == "LimiteDaFaseUp")
    {
      rodaraocolidirTime = rodaraocolidirCooldown;
     transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(100, 260), transform.rotation.z);
    }
if (colliderTrigger.name == "LimiteDaFaseDown")
    {
     rodaraocolidirTime = rodaraocolidirCooldown;
     transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(-80, 80), transform.rotation.z);
    }
if (colliderTrigger.name == "LimiteDaFaseLeft")
    {
      rodaraocolidirTime = rodaraocolidirCooldown;
      transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(10, 170), transform.rotation.z);

    }
if (colliderTrigger.name == "LimiteDaFaseRight")
    {
      rodaraocolidirTime = rodaraocolidirCooldown;
     transform.rotation = Quaternion.Euler (transform.rotation.x, Random.Range(190, 350), transform.rotation.z);
    }
   


    //bater = hitimpact seja ele KB ou kibl
if (colliderTrigger.gameObject.name == "ImpulsePunch")
    {
        // The object must also carry a MoveToback component, whose movetoback is set to 1 on each
        // punch.
        gameObject.GetComponent<MoveToback>().movetoback = 1;
        Hitsresistencia--;
        GeneralHits ++;

        if (Hitsresistencia <= 0)
            Stunned = true;

        if(Stunned == false)
            {
            if (berserkermode == false)
                anim.CrossFade("Hit");

                StartCoroutine (Impulse());
            }

        
        // berserkermode suppresses hit clips so an attack in progress is not visually interrupted,
        // but the impulse still runs.
        if(Stunned == true)
            {
            if (berserkermode == false)
            anim.CrossFade("HitImpact");

            StartCoroutine (Impulse());
            Debug.Log("hahahahaha");
            }
    }
if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
    {

        if (berserkermode == false)
            anim.CrossFade("Hit");
        Hitsresistencia--;
        // The hitting object must carry an ImpulseTime component; its tempodeimpulso sets how long
        // Impulse waits.
        impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
        StartCoroutine (Impulse());
        hits++;
        GeneralHits ++;
    }
// The special hit plays the impact and impulse only; it does not lower Hitsresistencia or count
// toward GeneralHits.
if(colliderTrigger.gameObject.name == "ImpulseEspecial")
    {
        if (berserkermode == false)
        anim.CrossFade("HitImpact");
        impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
        StartCoroutine (Impulse());
    }
yield return new WaitForSeconds(0.1f);
hits = 0;
}




public void OnTriggerStay(Collider colliderTrigger) {




}

/// <summary>
/// Any hit cancels a running evasion and forces mode 0. Unless berserkermode is on, it waits
/// impulsetime, then detaches the enemy from any parent and zeroes impulsetime.
/// </summary>
public IEnumerator Impulse()
{
    if (evasion > 0)
    {
        evasion = 0;
        randclosecombat = 0;
    }

    if (berserkermode == false)
        yield return new WaitForSeconds(impulsetime);

    yield return new WaitForSeconds(0.005f);
    transform.parent = null;
    Debug.Log("hahahahaha");
    impulsetime =0;
}

/// <summary>
/// Clears inMoviment, spawns KiblastObj at target after 2 s, and restores the flags 1 s later.
/// </summary>
public IEnumerator Ataque()
{
    inMoviment = false;
    yield return new WaitForSeconds (2);
    Instantiate(KiblastObj, target.transform.position, target.transform.rotation);
    yield return new WaitForSeconds (1);
    inMoviment = true;
    ataque = false;
    

}

/// <summary>
/// Sets berserkermode for about 3.5 s, so hit clips are suppressed. The EspecialObj is parented to
/// the enemy, so it follows the enemy's movement.
/// </summary>
public IEnumerator Especial()
{
    berserkermode = true;
    rand = Random.Range(0, 4);
    inMoviment = false;
    yield return new WaitForSeconds(0.5f);
    attacktimer = attackcooldown;
    anim.CrossFade("FinalFlash");
            yield return new WaitForSeconds (2);
    GameObject atk = Instantiate(EspecialObj, target.transform.position, target.transform.rotation);
    atk.transform.parent = this.transform;
    yield return new WaitForSeconds (1);
    inMoviment = true;
    ataque = false;
    berserkermode = false;
}

/// <summary>
/// Picks circulartpoint within 20 units of the player; FixedUpdate flattens its y and uses it only
/// while movetopoint is positive. After 0.5 s it starts combotimer, which drives the flurry in
/// FixedUpdate.
/// </summary>
public IEnumerator Combo()
{

    circulartpoint = Random.insideUnitSphere * 20;
    circulartpoint += Player.transform.position;

    rand = Random.Range(0, 4);
    randclosecombat = Random.Range(0,2);
    //attack power
    inMoviment = false;

    attacktimer = attackcooldown;
    yield return new WaitForSeconds(0.5f);
    
    randanim = Random.Range(0,4);
    combotimer = comboCooldown;
            GameObject atk = Instantiate(comboObj, target.transform.position, target.transform.rotation);
        atk.transform.parent = this.transform;
        yield return new WaitForSeconds (1);
        inMoviment = true;
        ataque = false;
    
}

/// <summary>
/// Only arms powerPunchtimer after 0.5 s. The dash, raycast hit and flag reset all happen in
/// FixedUpdate as that timer runs out.
/// </summary>
public IEnumerator PowerPunch()
{
    berserkermode = true;
    rand = Random.Range(0, 4);
    //attack power
    inMoviment = false;
    yield return new WaitForSeconds(0.5f);
    powerPunchtimer = PowerPunchCooldown;
}

/// <summary>
/// The 0.3 s delay lets the PowerPunch clip play before the punch object appears; berserkermode
/// then ends.
/// </summary>
public IEnumerator AttackPunch()
{
    yield return new WaitForSeconds(0.3f);
     Instantiate(powerPunchObj, target.transform.position, target.transform.rotation);
     berserkermode = false;
}

/// <summary>
/// attacktimer is set at once, blocking other attacks. The clip plays at 0.5 s, the projectile
/// spawns at 0.8 s, and the flags are restored at 1.8 s.
/// </summary>
public IEnumerator Kiblast()
{
    circulartpoint = Random.insideUnitSphere * 20;
    circulartpoint += Player.transform.position;

    rand = Random.Range(0, 4);
    randclosecombat = Random.Range(0,2);
    //attack Kiblast
    attacktimer = attackcooldown;
    inMoviment = false;
    
    yield return new WaitForSeconds(0.5f);
    anim.CrossFade("Kiblast");//KBanim

    yield return new WaitForSeconds(0.3f);
     Instantiate(KiblastObj, target.transform.position, target.transform.rotation);

    yield return new WaitForSeconds(1);
    
    inMoviment = true;
    ataque = false;
    
}

    }
