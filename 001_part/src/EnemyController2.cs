/*
 * Drives one enemy fighter in a Unity scene. Each physics step it pins the enemy to a fixed
 * height, counts down its stun, attack, combo, power-punch and evasion timers, and then walks
 * toward the player, dodges, or turns to face the player and starts an attack. Trigger entries
 * start ranged attacks based on which zone collider was entered and the current value of rand;
 * they also turn the enemy away from stage limits or fire, and apply hits from impulse colliders.
 * Each attack runs as a coroutine that sets the flags and timers FixedUpdate reads, such as
 * ataque, inMoviment, attacktimer, combotimer and powerPunchtimer. Most attacks reroll rand and
 * randclosecombat, which choose the enemy's next behaviour.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
using System.Collections;

[Serializable]
public class EnemyController2 : MonoBehaviour
{
    public Boolean control;
    public int vida;
    public Animation anim;
    public Transform Player;
    /// <summary>
    /// Distance to the player, recomputed every FixedUpdate. It is compared with distMin to decide
    /// whether to walk or attack, and with distMinmax to decide whether to turn toward the player
    /// in close-combat mode.
    /// </summary>
    public Single dist;
    public Single distMin;
    public Single distMinmax;
    /// <summary>
    /// True while an attack is running. It blocks walking, evasion and new attack choices, and
    /// keeps the enemy turning toward the player. The attack coroutines clear it when they finish;
    /// for the power punch, FixedUpdate clears it when powerPunchtimer runs out.
    /// </summary>
    public Boolean ataque;
    public Transform target;
    public Single speed;
    /// <summary>
    /// Position at the previous FixedUpdate, used to measure how far the enemy moved on the ground.
    /// </summary>
    private Vector3 lastposition;
    public Single rotspeed;
    public Vector3 InitialRotaion;
    /// <summary>
    /// Counts down to zero and is clamped there, so the many "attacktimer == 0" checks mean the
    /// attack cooldown has ended.
    /// </summary>
    public Single attacktimer;
    public Single attackcooldown;
    public Single dashtime;
    public Single dashtimecooldown;
    public GameObject dashobj;
    public Single dashspeed;
    /// <summary>
    /// Origin and facing of the ray the power-punch charge casts to detect a hit, limited to
    /// raydist and layermask.
    /// </summary>
    public Transform targetray;
    public Single raydist;
    public LayerMask layermask;
    /// <summary>
    /// After a Fire trigger turns the enemy, Fire triggers are ignored until this reaches zero.
    /// Stage-limit triggers restart it but are not blocked by it.
    /// </summary>
    public Single rodaraocolidirTime;
    public Single rodaraocolidirCooldown;
    public Boolean inMoviment;
    /// <summary>
    /// Hits left before a stun. It refills to 4 once recompor has counted down.
    /// </summary>
    public int Hitsresistencia;
    /// <summary>
    /// Set to 1 after an ImpulseKiblast hit. Each trigger entry clears it after 0.1 seconds, so
    /// only one kiblast hit counts per window.
    /// </summary>
    public int hits;
    public Single recompor;
    public Boolean Stunned;
    public Single stunnedTime;
    public Single impulsetime;
    /// <summary>
    /// Chooses which zone starts an attack when randclosecombat is 0. With 0, AreaLonga starts
    /// PowerPunch; with 3, AreaLonga starts Especial; with 2, AreaMedia starts Kiblast; with 1,
    /// AreaPerto starts Combo. It is rerolled with Random.Range(0, 4), so it takes 0 to 3.
    /// </summary>
    public int rand;
    /// <summary>
    /// 1 means chase mode: the enemy turns toward the player and attacks by distance. 0 means the
    /// enemy dodges when close and attacks from the trigger zones.
    /// </summary>
    public int randclosecombat;
    /// <summary>
    /// Seconds of random-heading dodging left. 0 means no dodge is running.
    /// </summary>
    public Single evasion;
    public Single combotimer;
    public Single comboCooldown;
    public GameObject comboObj;
    public int randanim;
    public Single kiblasttimer;
    public Single kiblastCooldown;
    public GameObject KiblastObj;
    public Single powerPunchtimer;
    public Single PowerPunchCooldown;
    public GameObject powerPunchObj;
    public Single Especialtimer;
    public Single EsspecialCooldown;
    public GameObject EspecialObj;
    /// <summary>
    /// While set, hit animations are skipped, and Impulse skips its impulsetime wait.
    /// </summary>
    public Boolean berserkermode;
    /// <summary>
    /// A random point within 20 units of the player, chosen by Combo and Kiblast. Its height is
    /// forced to the enemy's own height every step.
    /// </summary>
    public Vector3 circulartpoint;
    /// <summary>
    /// While positive, the enemy slides toward circulartpoint. When it drops below zero, a Kiblast
    /// starts once.
    /// </summary>
    public Single movetopoint;
    public virtual void Start()
    {
        // Needs an object tagged Player in the scene; otherwise reading transform from the null
        // result throws.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = this.transform.eulerAngles;
        // The integer overload of Random.Range gives a starting heading of 0 to 359 degrees.
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        this.transform.eulerAngles = InitialRotaion;
        dashobj.active = false;
    }
    public virtual void FixedUpdate()
    {
        RaycastHit hit = default(RaycastHit);
        Vector3 direction = new Vector3(this.transform.position.x - lastposition.x, 0, this.transform.position.z - lastposition.z);
        lastposition = this.transform.position;
        // A stun starts when resistance is gone, and stunnedTime counts down only while stunned.
        // Once it goes below zero, the stun ends and the timer is reset to 5 seconds for the next
        // stun.
        if (Hitsresistencia <= 0) Stunned = true;
        if (Stunned) stunnedTime -= Time.deltaTime;
        if (stunnedTime < 0)
        {
            Stunned = false;
            stunnedTime = 5;
        }
        // The enemy is held at a fixed height every step, so nothing that moves it can change its
        // vertical position.
        this.transform.position = new Vector3(this.transform.position.x, -1.53f, this.transform.position.z);
        circulartpoint.y = this.transform.position.y;
        if (movetopoint > 0)
        {
            anim.CrossFade("dash_001");
            movetopoint -= Time.deltaTime;
            ataque = true;
            // The interpolation factor is deltaTime times speed. For example, with speed 10 and a
            // 0.02 s step, each step closes 20% of the remaining gap.
            this.transform.position = Vector3.Slerp(this.transform.position, circulartpoint, Time.deltaTime * speed);
        }
        if (movetopoint < 0)
        {
            // Zeroing movetopoint right after starting the coroutine makes this fire only once per
            // slide.
            StartCoroutine(Kiblast());
            movetopoint = 0;
        }
        if (attacktimer > 0) attacktimer -= Time.deltaTime;
        if (attacktimer < 0) attacktimer = 0;
        if (combotimer > 0)
        {
            combotimer -= Time.deltaTime;
            // All four passes run within one physics step, and attackmove is set to 0.3 at the
            // start of each pass, so every pass steps forward by speed/10 per second of delta and
            // the random pick of randanim never runs here; Combo picks the strike.
            for (int i = 0; i < 4; i++)
            {
                Single attackmove = 0.3f;
                if (attackmove > 0)
                {
                    attackmove -= Time.deltaTime;
                    this.transform.position += this.transform.forward * Time.deltaTime * speed / 10;
                }
                if (attackmove < 0)
                    randanim = UnityEngine.Random.Range(0, 4);
                if (randanim == 0)
                {
                    anim.CrossFade("SocoR");
                    anim["SocoR"].speed = 3;
                }
                if (randanim == 1)
                {
                    anim.CrossFade("SocoL");
                    anim["SocoL"].speed = 3;
                }
                if (randanim == 2)
                {
                    anim.CrossFade("ChuteR");
                    anim["ChuteR"].speed = 3;
                }
                if (randanim == 3)
                {
                    anim.CrossFade("ChuteL");
                    anim["ChuteL"].speed = 3;
                }
            }
        }
        if (combotimer < 0) combotimer = 0;
        // dashobj stays shown while the charge timer runs. When the timer goes below zero, the
        // charge ends and walking is allowed again.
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
        // When this branch runs, powerPunchtimer is reduced a second time in the same step. For
        // example, a PowerPunchCooldown of 2 gives about 1 second of dashing.
        if (Stunned == false && powerPunchtimer > 0 && attacktimer == 0)
        {
            Debug.Log("nanananananana");
            powerPunchtimer -= Time.deltaTime;
            this.transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
            Debug.DrawRay(targetray.position, targetray.forward * raydist, Color.green);
            // A ray hit sets attacktimer to 0.5, which stops the dash branch for half a second
            // while the charge timer keeps draining.
            if (Physics.Raycast(targetray.position, targetray.forward, out hit, raydist, layermask))
            {
                anim.CrossFade("PowerPunch");
                anim["PowerPunch"].speed = 2;
                Debug.Log("Hit");
                StartCoroutine(AttackPunch());
                attacktimer = 0.5f;
            }
        }
        if (Hitsresistencia < 0 && recompor < 0) Hitsresistencia = 4;
        // While resistance is below 4, recompor counts down, and further hits do not restart it.
        // For example, after a hit takes resistance from 4 to 3, it refills to 4 four seconds
        // later, and recompor resets to 4.
        if (Hitsresistencia < 4) recompor -= Time.deltaTime;
        if (recompor <= 0) Hitsresistencia = 4;
        if (Hitsresistencia == 4) recompor = 4;
        dist = Vector3.Distance(Player.position, this.transform.position);
        // "dist <= distMin == false" means the player is farther than distMin, so the enemy walks
        // only while out of range.
        if (ataque == false && dist <= distMin == false)
        {
            if (Stunned == false)
            {
                if (inMoviment)
                {
                    this.transform.Translate(Vector3.forward * Time.deltaTime * speed);
                    anim.CrossFade("dash_001");
                }
            }
        }
        if (ataque == false)
        {
            if (randclosecombat == 1)
            {
                if (dist >= distMinmax == false)
                {
                    if (attacktimer == 0)
                    {
                        Quaternion lookAtRotation = Quaternion.LookRotation(Player.position - this.transform.position, this.transform.up * Time.deltaTime);
                        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, lookAtRotation, rotspeed * Time.deltaTime);
                    }
                }
            }
            // Inside distMin with no dodge running, a 2-second dodge begins.
            if (randclosecombat == 0)
                if (dist >= distMin == false && evasion == 0)
                    evasion = 2;
            if (ataque == false)
            {
                if (randclosecombat == 0)
                {
                    if (evasion > 0)
                    {
                        evasion -= Time.deltaTime;
                        this.transform.Translate(Vector3.forward * Time.deltaTime * speed);
                        // A new random point from -20 to 19 on each axis is chosen every step, so
                        // the dodge heading keeps wandering. The low Slerp factor lets it drift
                        // only slowly.
                        Quaternion lookAtRotation = Quaternion.LookRotation((new Vector3(UnityEngine.Random.Range(-20, +20), this.transform.position.y, UnityEngine.Random.Range(-20, +20)) - this.transform.position) * 30, this.transform.up * Time.deltaTime);
                        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, lookAtRotation, Time.deltaTime);
                        anim.CrossFade("dash_001");
                    }
                }
            }
            if (evasion < 0) evasion = 0;
            if (ataque == false)
            {
                if (randclosecombat == 1)
                {
                    if (attacktimer == 0)
                    {
                        // Within distMin, a Combo or a Kiblast is picked with equal odds. Both set
                        // attacktimer right away, so the next step does not start another,
                        // provided attackcooldown is above zero.
                        if (dist >= distMin == false)
                        {
                            int randatk = UnityEngine.Random.Range(0, 2);
                            if (randatk == 0) StartCoroutine(Combo());
                            if (randatk == 1) StartCoroutine(Kiblast());
                            inMoviment = false;
                        }
                    }
                }
            }
        }
        if (ataque == true)
        {
            Quaternion lookAtRotation = Quaternion.LookRotation(Player.position - this.transform.position, this.transform.up * Time.deltaTime);
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, lookAtRotation, rotspeed * Time.deltaTime);
        }
        // direction is the move on the ground since the last step, so it is zero while the enemy
        // stands still.
        if (direction == Vector3.zero)
            if ((attacktimer == 0))
                if ((dashtime == 0))
                    anim.CrossFade("pose");
        // Rebuilding the rotation from the forward vector alone keeps the heading and uses the
        // world up axis.
        if (direction != Vector3.zero)
        {
            this.transform.rotation = Quaternion.LookRotation(this.transform.forward);
        }
        if (rodaraocolidirTime > 0) rodaraocolidirTime -= Time.deltaTime;
        if (rodaraocolidirTime < 0) rodaraocolidirTime = 0;
    }
    /// <summary>
    /// Written as a coroutine so it can wait 0.1 seconds at the end before clearing hits.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // Trigger zones are matched by object name and start attacks only in non-chase mode, when
        // no attack is running and the cooldown is zero.
        if (randclosecombat == 0)
        {
            if (rand == 0)
            {
                if (colliderTrigger.name == "AreaLonga")
                {
                    if (attacktimer == 0 && ataque == false)
                    {
                        StartCoroutine(PowerPunch());
                        ataque = true;
                    }
                }
            }
            if (rand == 3)
            {
                if (colliderTrigger.name == "AreaLonga")
                {
                    if (attacktimer == 0 && ataque == false)
                    {
                        StartCoroutine(Especial());
                        ataque = true;
                    }
                }
            }
            if (rand == 2)
            {
                if (colliderTrigger.name == "AreaMedia")
                {
                    if (attacktimer == 0 && ataque == false)
                    {
                        StartCoroutine(Kiblast());
                        ataque = true;
                    }
                }
            }
            if (rand == 1)
            {
                if (colliderTrigger.name == "AreaPerto")
                {
                    Debug.Log("asas");
                    if (attacktimer == 0 && ataque == false)
                    {
                        StartCoroutine(Combo());
                        ataque = true;
                    }
                }
            }
        }
        if (rodaraocolidirTime == 0)
        {
            if (colliderTrigger.tag == "Fire")
            {
                rodaraocolidirTime = rodaraocolidirCooldown;
                Quaternion hitrot = Quaternion.LookRotation(-this.transform.position, colliderTrigger.transform.position);
                // Picks a random yaw within 50 degrees either side of hitrot's yaw and starts the
                // fire cooldown.
                this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), this.transform.rotation.z);
            }
        }
        if (colliderTrigger.name == "LimiteDaFaseUp")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            // Each stage limit sets a random yaw from a fixed range for that edge, for example 100
            // to 259 degrees for LimiteDaFaseUp, and restarts rodaraocolidirTime.
            this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, UnityEngine.Random.Range(100, 260), this.transform.rotation.z);
        }
        if (colliderTrigger.name == "LimiteDaFaseDown")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, UnityEngine.Random.Range(-80, 80), this.transform.rotation.z);
        }
        if (colliderTrigger.name == "LimiteDaFaseLeft")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, UnityEngine.Random.Range(10, 170), this.transform.rotation.z);
        }
        if (colliderTrigger.name == "LimiteDaFaseRight")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, UnityEngine.Random.Range(190, 350), this.transform.rotation.z);
        }
        // Each punch costs one resistance, and reaching exactly 0 stuns. A stunned enemy takes its
        // push time from the collider's ImpulseTime component; an unstunned one reuses the current
        // impulsetime.
        if ((colliderTrigger.gameObject.name == "ImpulsePunch"))
        {
            Hitsresistencia--;
            if (Hitsresistencia == 0) Stunned = true;
            if (Stunned == false)
            {
                if (berserkermode == false)
                    anim.CrossFade("Hit");
                StartCoroutine(Impulse());
            }
            if (Stunned == true)
            {
                if (berserkermode == false)
                    anim.CrossFade("HitImpact");
                impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
                StartCoroutine(Impulse());
                Debug.Log("hahahahaha");
            }
        }
        if (hits == 0)
        {
            if ((colliderTrigger.gameObject.name == "ImpulseKiblast"))
            {
                if (berserkermode == false)
                    anim.CrossFade("Hit");
                Hitsresistencia--;
                impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
                StartCoroutine(Impulse());
                hits++;
            }
        }
        // A special hit pushes the enemy without costing resistance.
        if ((colliderTrigger.gameObject.name == "ImpulseEspecial"))
        {
            if (berserkermode == false)
                anim.CrossFade("HitImpact");
            impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
            StartCoroutine(Impulse());
        }
        {
            yield return new WaitForSeconds(0.1f);
            hits = 0;
        }
    }

    public virtual void OnTriggerStay(Collider colliderTrigger)
    {
    }

    /// <summary>
    /// Cancels any dodge. It waits impulsetime unless in berserker mode, then clears the parent and
    /// resets impulsetime to 0.
    /// </summary>
    public virtual IEnumerator Impulse()
    {
        if (evasion > 0) evasion = 0;
        if (berserkermode == false)
        {
            yield return new WaitForSeconds(impulsetime);
        }
        {
            yield return new WaitForSeconds(0.005f);
            this.transform.parent = null;
            Debug.Log("hahahahaha");
            impulsetime = 0;
        }
    }
    /// <summary>
    /// Stops walking, spawns KiblastObj at target after 2 seconds, and frees the enemy one second
    /// later.
    /// </summary>
    public virtual IEnumerator Ataque()
    {
        inMoviment = false;
        yield return new WaitForSeconds(2);
        UnityEngine.Object.Instantiate(KiblastObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(1);
        inMoviment = true;
        ataque = false;
    }
    /// <summary>
    /// Runs for about 4 seconds in berserker mode: it waits 1 s, sets the cooldown and plays
    /// FinalFlash, waits 2 s, then spawns EspecialObj as a child so it follows the enemy. After 1
    /// more second it clears the attack flags.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        berserkermode = true;
        rand = UnityEngine.Random.Range(0, 4);
        inMoviment = false;
        yield return new WaitForSeconds(1);//Time to make an instance of an attack. This anims are only dislocations.
        attacktimer = attackcooldown;
        anim.CrossFade("FinalFlash");
        yield return new WaitForSeconds(2);
        GameObject atk = UnityEngine.Object.Instantiate(EspecialObj, target.transform.position, target.transform.rotation);
        atk.transform.parent = this.transform;
        yield return new WaitForSeconds(1);
        inMoviment = true;
        ataque = false;
        berserkermode = false;
    }
    /// <summary>
    /// Rerolls rand and randclosecombat and a new circulartpoint. After 1 s it sets combotimer,
    /// which makes FixedUpdate play fast strike animations, and spawns comboObj as a child of the
    /// enemy.
    /// </summary>
    public virtual IEnumerator Combo()
    {
        circulartpoint = UnityEngine.Random.insideUnitSphere * 20;
        circulartpoint += Player.transform.position;
        rand = UnityEngine.Random.Range(0, 4);
        randclosecombat = UnityEngine.Random.Range(0, 2);
        inMoviment = false;
        attacktimer = attackcooldown;
        yield return new WaitForSeconds(1);//Time to make an instance of an attack. This anims are only dislocations.
        randanim = UnityEngine.Random.Range(0, 4);
        combotimer = comboCooldown;
        GameObject atk = UnityEngine.Object.Instantiate(comboObj, target.transform.position, target.transform.rotation);
        atk.transform.parent = this.transform;
        yield return new WaitForSeconds(1);
        inMoviment = true;
        ataque = false;
    }
    /// <summary>
    /// Does not clear ataque itself. After 1 s it sets powerPunchtimer, which drives the charge in
    /// FixedUpdate; that charge ends the attack when the timer runs out.
    /// </summary>
    public virtual IEnumerator PowerPunch()
    {
        berserkermode = true;
        rand = UnityEngine.Random.Range(0, 4);
        inMoviment = false;
        yield return new WaitForSeconds(1);//Time to make an instance of an attack. This anims are only dislocations.
        powerPunchtimer = PowerPunchCooldown;
    }
    /// <summary>
    /// Spawns the punch object 0.3 s after a charge ray hit and leaves berserker mode.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        yield return new WaitForSeconds(0.3f);
        UnityEngine.Object.Instantiate(powerPunchObj, target.transform.position, target.transform.rotation);
        berserkermode = false;
    }
    /// <summary>
    /// Same setup as Combo, but after 1 s it plays Kiblast, spawns KiblastObj unparented after 0.3
    /// s, and ends the attack 1 s later.
    /// </summary>
    public virtual IEnumerator Kiblast()
    {
        circulartpoint = UnityEngine.Random.insideUnitSphere * 20;
        circulartpoint += Player.transform.position;
        rand = UnityEngine.Random.Range(0, 4);
        randclosecombat = UnityEngine.Random.Range(0, 2);
        attacktimer = attackcooldown;
        inMoviment = false;
        yield return new WaitForSeconds(1);//Time to make an instance of an attack. This anims are only dislocations.
        anim.CrossFade("Kiblast");
        yield return new WaitForSeconds(0.3f);
        UnityEngine.Object.Instantiate(KiblastObj, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(1);
        inMoviment = true;
        ataque = false;
    }
}
