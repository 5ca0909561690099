/*
 * Drives one enemy fighter on a flat plane from countdown fields. FixedUpdate decrements cooldown,
 * knockback, combo, dash, evasion and stun-recovery timers, acts while each is positive, and
 * zeroes each once it passes below zero. The attack coroutines and OnTriggerEnter start those
 * timers and set the ataque and inMoviment flags. FixedUpdate reads those flags to choose between
 * chasing the player, evading, dashing and picking a new attack. randclosecombat selects one of
 * two behaviours: 1 picks attacks by distance alone, while 0 also waits for trigger zones and
 * evades once it has taken many hits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EnemyController : MonoBehaviour
{
    public bool control;
    public int vida;
    public Animation anim;
    public Transform Player;
    public float dist;
    public float distMin;
    /// <summary>
    /// Range inside which, in randclosecombat mode 1 with no cooldown, the enemy snaps to face the
    /// player.
    /// </summary>
    public float distMinmax;
    /// <summary>
    /// True while an attack is running. It blocks new attack picks and the forward chase, and it
    /// turns the body toward the player each step.
    /// </summary>
    public bool ataque;
    public Transform target;
    public float speed;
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
    /// <summary>
    /// Set false by the attack coroutines and knockback, and back to true when they finish. The
    /// forward chase only runs while this is true.
    /// </summary>
    public bool inMoviment;
    /// <summary>
    /// Hits left before a stun. FixedUpdate refills it to 4 after recompor runs out.
    /// </summary>
    public int Hitsresistencia;
    /// <summary>
    /// Becomes 1 after an ImpulseKiblast hit and goes back to 0 after 0.1 s, so only one such hit
    /// counts per trigger window.
    /// </summary>
    public int hits;
    /// <summary>
    /// Running hit count. Above 7 a reset countdown starts, above 8 the enemy may evade, and at 7
    /// or more mode 0 stops choosing attacks by distance.
    /// </summary>
    public int GeneralHits;
    public float recomporhits;
    public float recompor;
    public bool Stunned;
    public float stunnedTime;
    public float impulsetime;
    /// <summary>
    /// Chooses which trigger zone starts which attack in OnTriggerEnter. Each finished attack
    /// rerolls it as 0..3.
    /// </summary>
    public int rand;
    /// <summary>
    /// 0 or 1, from Random.Range with an exclusive maximum. It selects the behaviour mode described
    /// above.
    /// </summary>
    public int randclosecombat;
    public float evasion;
    public float combotimer;
    public float comboCooldown;
    public GameObject comboObj;
    public int randanim;
    public float randianimtimer;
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
    /// <summary>
    /// Target point, up to 20 units from the player. movetopoint slerps toward it, and FixedUpdate
    /// levels its height with the enemy every step.
    /// </summary>
    public Vector3 circulartpoint;
    public float movetopoint;
    public float movetoback;
    public Quaternion startingAngle = Quaternion.AngleAxis(-60, Vector3.up);
    /// <summary>
    /// Rotates each ray of the power-punch fan 5 degrees about the world up axis.
    /// </summary>
    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    /// <summary>
    /// Pause time. While it is nonzero, FixedUpdate counts it down and plays the pose clip.
    /// </summary>
    public float emespera;

    public virtual void Start()
    {
        // Throws if no object is tagged Player, because .transform is read straight from the
        // search result.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        // Starts each enemy facing a random yaw from 0 to 359, keeping the other two angles.
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = this.InitialRotaion;
        dashobj.active = false;
        // With legacy Animation, higher layers win over lower ones. Hit reactions (2) therefore
        // override punches and the ki blast (1), which override the dash and pose (0 and -1).
        anim["dash_001"].layer = 0;
        anim["pose"].layer = -1;
        anim["SocoL"].layer = 1;
        anim["SocoR"].layer = 1;
        anim["ChuteL"].layer = 1;
        anim["ChuteR"].layer = 1;
        anim["Kiblast"].layer = 1;
        anim["Hit"].layer = 2;
        anim["HitImpact"].layer = 2;
    }

    public virtual void FixedUpdate()
    {
        Quaternion startingAngle = transform.rotation * this.startingAngle; // Sempre roda relativo a nossa rotação
        Vector3 direction = targetray.forward; // E começa apontando a frente
        RaycastHit detectedHit = new RaycastHit();
        // dir only feeds the idle-pose and re-level checks further down. It is the move on the
        // ground since the last step, so it is zero while the enemy stands still.
        float enemypos = transform.position.x - lastposition.x;
        float enemyposy = 0;
        Vector3 dir = new Vector3(enemypos, enemyposy, transform.position.z - lastposition.z);
        lastposition = transform.position;


        // A negative leftover is clamped just below, so the pose holds for about the value set
        // here.
        if (emespera != 0)
        {
            emespera -= Time.deltaTime;
            anim.CrossFade("pose");
        }
        if (emespera < 0) emespera = 0;

        // At zero resistance this sets Stunned again every step. When stunnedTime runs out and
        // clears Stunned, the next step re-stuns, so the stun actually lasts until recompor
        // refills Hitsresistencia.
        if (Hitsresistencia <= 0)
        {
            Stunned = true;
        }

        if (Stunned)
        {
            stunnedTime -= Time.deltaTime;
        }

        if (stunnedTime < 0)
        {
            Stunned = false;
            stunnedTime = 1;
        }


        // Pins the body to a fixed height every step, so knockback and slerps never lift it off
        // the floor.
        float isfloating = -1.53f;
        Vector3 floating = transform.position;
        floating.y = isfloating;
        transform.position = floating;


        circulartpoint.y = transform.position.y;


        // Knockback: backward at 20 units per second, so movetoback = 0.5 pushes about 10 units.
        if (movetoback > 0)
        {
            inMoviment = false;
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * Time.deltaTime * 20, Space.Self);
        }

        if (movetoback < 0)
        {
            inMoviment = true;
            movetoback = 0;
        }



        // Slides toward circulartpoint and fires a ki blast as soon as this timer passes zero.
        if (movetopoint > 0)
        {
            anim.CrossFade("dash_001");
            movetopoint -= Time.deltaTime;
            ataque = true;
            transform.position = Vector3.Slerp(transform.position, circulartpoint, Time.deltaTime * speed);
        }
        if (movetopoint < 0)
        {
            StartCoroutine(Kiblast());
            movetopoint = 0;
        }


        if (attacktimer > 0)
        {
            attacktimer -= Time.deltaTime;
        }

        if (attacktimer < 0) attacktimer = 0;

        // Combo window started by Combo or smash. randanim selects which punch or kick clip plays
        // at triple speed.
        if (combotimer > 0)
        {
            combotimer -= Time.deltaTime;

            

            if (randianimtimer > 0)
            {
                randianimtimer -= Time.deltaTime;
                if (movetoback == 0)
                {
                    // dist here still holds the previous step's value, because it is recomputed
                    // further down. The enemy steps forward unless it was within 1 unit.
                    if (!(dist <= 1)) transform.position = transform.position + transform.forward * Time.deltaTime * speed;
                }
            }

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

            // Every 0.3 s of combo, a pause equal to the current attack cooldown is queued.
            if (randianimtimer < 0)
            {
                emespera = attacktimer;
                randianimtimer = 0.30f;
            }
        }

        if (combotimer < 0) combotimer = 0;


        // The dash object stays active for the whole power-punch window. When the window ends, the
        // flags set by PowerPunch are cleared, and ataque is released here rather than in the
        // coroutine.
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
            powerPunchtimer = 0;
            berserkermode = false;
        }
        // In this branch the timer drops a second time each step, so the window runs out twice as
        // fast while dashing.
        if (!Stunned && powerPunchtimer > 0 && attacktimer == 0)
        {
            Debug.Log("nanananananana");
            powerPunchtimer -= Time.deltaTime;
            transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);

            int hit = 0;
            // Casts 11 rays from targetray.forward, turning 5 degrees each: 0, 5, ..., 50 degrees.
            // Only the first ray that hits plays the punch, because hit then stays 1. The 0.5 s
            // attacktimer then keeps this branch off until it runs out.
            for (int i = 0; i < 11; ++i)
            {
                Debug.DrawRay(targetray.position, direction * raydist, Color.green);
                if (hit == 0 && Physics.Raycast(targetray.position, direction, out detectedHit, raydist, layermask.value))
                {
                    anim.CrossFade("PowerPunch");
                    anim["PowerPunch"].speed = 2;
                    Debug.Log("Hit");
                    StartCoroutine(AttackPunch());
                    attacktimer = 0.5f;
                    hit = 1;

                }
                direction = stepAngle * direction;
            }
        }


        if (Hitsresistencia < 0)
        {
            if (recompor < 0)
                Hitsresistencia = 4;
        }

        // Example: one hit drops resistance to 3, recompor counts down from 4, and after about 4 s
        // resistance returns to 4 and recompor is reset to 4.
        if (Hitsresistencia < 4)
        {
            recompor -= Time.deltaTime;
        }

        if (recompor < 0)
            Hitsresistencia = 4;

        if (Hitsresistencia == 4)
            recompor = 4;

        dist = Vector3.Distance(Player.position, transform.position);
        // Chase: walk forward along the current facing while farther than distMin and free to
        // move.
        if (!ataque && dist > distMin && !Stunned && inMoviment)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * speed, Space.Self);
            anim.CrossFade("dash_001");
        }

        if (!ataque && randclosecombat == 1 && dist < distMinmax && attacktimer == 0)
        {
            Quaternion rota = Quaternion.LookRotation(Player.position - transform.position, transform.up * Time.deltaTime);
            // Slerp clamps its factor to 1, so a factor of 100 sets the rotation to face the
            // player at once.
            transform.rotation = Quaternion.Slerp(transform.rotation, rota, 100);
        }


        // Mode 0 evades after more than 8 recent hits: a 2 s forward dash with the dash object on.
        // When the dash ends, the mode is rerolled.
        if (!ataque && evasion == 0 && randclosecombat == 0 && dist < distMin && GeneralHits > 8)
        {
            evasion = 2;
        }

        if (!ataque && randclosecombat == 0 && movetoback == 0 && evasion > 0)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * dashspeed);
            anim.CrossFade("dash_001");
        }

        // When more than 7 hits pile up, they are forgotten after recomporhits seconds, and that
        // countdown restarts at 5.
        if (GeneralHits > 7)
            recomporhits -= Time.deltaTime;

        if (recomporhits < 0)
        {
            recomporhits = 5;
            GeneralHits = 0;
        }

        if (evasion > 0)
        {
            evasion -= Time.deltaTime;
            dashobj.active = true;
        }


        if (evasion < 0)
        {
            dashobj.active = false;
            randclosecombat = UnityEngine.Random.Range(0, 2);
            evasion = 0;
        }

        // Within distMin and off cooldown, a uniform pick from 0..3 starts one of four attack
        // coroutines. ataque stays true until that coroutine, or the power-punch timer, clears it.
        if (!ataque && randclosecombat == 1 && attacktimer == 0 && dist < distMin && evasion == 0)
        {

            int atq = UnityEngine.Random.Range(0, 4);

            if (atq == 0)
                StartCoroutine(smash());
            if (atq == 1)
                StartCoroutine(Kiblast());
            if (atq == 2)
                StartCoroutine(Especial());
            if (atq == 3)
                StartCoroutine(PowerPunch());
            ataque = true;
            inMoviment = false;
        }

        // Same pick for mode 0, but only while fewer than 7 recent hits.
        if (!ataque  && GeneralHits < 7 && randclosecombat == 0 && attacktimer == 0 && dist < distMin && evasion == 0)
        {

            int atq2 = UnityEngine.Random.Range(0, 4);

            if (atq2 == 0)
                StartCoroutine(smash());
            if (atq2 == 1)
                StartCoroutine(Kiblast());
            if (atq2 == 2)
                StartCoroutine(Especial());
            if (atq2 == 3)
                StartCoroutine(PowerPunch());
            ataque = true;
            inMoviment = false;
        }

        if (ataque)
        {
            Quaternion rota2 = Quaternion.LookRotation(Player.position - transform.position, transform.up * Time.deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, rota2, rotspeed * Time.deltaTime);
        }

        // Idle pose only when the body did not move last step and no attack or dash timer runs.
        if (dir == Vector3.zero && attacktimer == 0 && dashtime == 0)
        {
            anim.CrossFade("pose");
        }

        if (dir != Vector3.zero)
        {
            // Rebuilds the rotation from the current forward with world up, which removes any
            // roll.
            transform.rotation = Quaternion.LookRotation(transform.forward);
        }




        // Short cooldown after a Fire contact, so the fire turn below happens at most once per
        // rodaraocolidirCooldown.
        if (rodaraocolidirTime > 0)
            rodaraocolidirTime -= Time.deltaTime;

        if (rodaraocolidirTime < 0)
            rodaraocolidirTime = 0;
    }


    /// <summary>
    /// Unity runs this as a coroutine, which lets it reset hits 0.1 s after the contact.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        // In mode 0, rand pairs an attack with a zone: 0 and 3 with AreaLonga (PowerPunch,
        // Especial), 2 with AreaMedia (Kiblast), 1 with AreaPerto (Combo).
        if (randclosecombat == 0)
        {
            if (rand == 0 && colliderTrigger.name == "AreaLonga" && attacktimer == 0 && !ataque)
            {
                StartCoroutine(PowerPunch());
                ataque = true;

            }

            if (rand == 3 && colliderTrigger.name == "AreaLonga" && attacktimer == 0 && !ataque)
            {
                StartCoroutine(Especial());
                ataque = true;
            }

            if (rand == 2 && colliderTrigger.name == "AreaMedia" && attacktimer == 0 && !ataque)
            {
                StartCoroutine(Kiblast());
                ataque = true;
            }

            if (rand == 1 && colliderTrigger.name == "AreaPerto")
            {
                Debug.Log("asas");
                if (attacktimer == 0 && !ataque)
                {
                    StartCoroutine(Combo());
                    ataque = true;
                }

            }
        }

        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50), transform.rotation.z);
        }

        // Each stage-limit trigger sets a random yaw within a fixed range for that side and starts
        // the turn cooldown.
        if (colliderTrigger.name == "LimiteDaFaseUp")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(100, 260), transform.rotation.z);
        }

        if (colliderTrigger.name == "LimiteDaFaseDown")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(-80, 80), transform.rotation.z);
        }

        if (colliderTrigger.name == "LimiteDaFaseLeft")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(10, 170), transform.rotation.z);
        }

        if (colliderTrigger.name == "LimiteDaFaseRight")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            transform.rotation = Quaternion.Euler(transform.rotation.x, UnityEngine.Random.Range(190, 350), transform.rotation.z);
        }

        // dano starts at 0, so this block runs once per ImpulsePunch contact.
        if (colliderTrigger.gameObject.name == "ImpulsePunch")
        {
            int dano = new int();

            if (dano == 0)
            {
                Hitsresistencia -= 1;
                GeneralHits += 1;

                if (Hitsresistencia <= 0)
                {
                    Stunned = true;
                }
                if (Stunned == false)
                {
                    // A normal hit gives a short 0.05 s push. A stunned enemy is pushed 0.5 s,
                    // about ten times as far.
                    movetoback = 0.05f;

                    if (combotimer == 0 && !berserkermode && GeneralHits < 8)
                    {
                    }

                    // The ImpulseTime component on the hitting object decides how long Impulse
                    // waits.
                    impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
                    StartCoroutine(this.Impulse());

                }

                if (Stunned == true)
                {
                    movetoback = 0.5f;

                    if (combotimer == 0 && !berserkermode && GeneralHits > 8)
                    {
                    }

                    impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
                    StartCoroutine(this.Impulse());
                    Debug.Log("hahahahaha");
                }

                dano = 1;
            }

        }

        if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
        {
            movetoback = 0.03f;

            if (combotimer == 0 && !berserkermode && GeneralHits < 8)
                anim.CrossFade("Hit");
            Hitsresistencia -= 1;
            impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
            StartCoroutine(this.Impulse());
            hits += 1;
            GeneralHits += 1;
        }

        if (colliderTrigger.gameObject.name == "ImpulseEspecial")
        {
            movetoback = 1;
            if (!berserkermode)
                anim.CrossFade("HitImpact");
            impulsetime = colliderTrigger.gameObject.GetComponent<ImpulseTime>().tempodeimpulso;
            StartCoroutine(this.Impulse());
        }

        yield return new WaitForSeconds(0.1f);
        hits = 0;
    }
    public virtual void OnTriggerStay(Collider colliderTrigger)
    {
    }

    /// <summary>
    /// Being hit cancels an evasion and forces mode 0. Unless the enemy is in berserker mode, it
    /// waits impulsetime before detaching from any parent and clearing impulsetime.
    /// </summary>
    public virtual IEnumerator Impulse()
    {
        if (evasion > 0)
        {
            evasion = 0;
            randclosecombat = 0;
        }
        if (!berserkermode)
            yield return new WaitForSeconds(impulsetime);
        yield return new WaitForSeconds(0.005f);
        transform.parent = null;
        Debug.Log("hahahahaha");
        impulsetime = 0;
        yield break;
    }





    /// <summary>
    /// Stops movement, spawns a ki blast at target after 2 s, then frees movement and attacks 1 s
    /// later.
    /// </summary>
    public virtual IEnumerator Ataque()
    {
        inMoviment = false;

        yield return new WaitForSeconds(2);
        Instantiate(KiblastObj, target.transform.position, target.transform.rotation);

        yield return new WaitForSeconds(1);
        inMoviment = true;
        ataque = false;

        yield break;
    }

    /// <summary>
    /// Berserker mode lasts about 3.5 s. During it, incoming Especial hits skip the HitImpact clip,
    /// and Impulse skips its wait. The spawned effect is parented to the enemy so it follows it.
    /// </summary>
    public virtual IEnumerator Especial()
    {
        berserkermode = true;
        rand = UnityEngine.Random.Range(0, 4);
        inMoviment = false;
        yield return new WaitForSeconds(0.5f);
        attacktimer = attackcooldown;
        anim.CrossFade("FinalFlash");
        yield return new WaitForSeconds(2);
        GameObject atk = Instantiate(EspecialObj, target.transform.position, target.transform.rotation) as GameObject;
        atk.transform.parent = this.transform;
        yield return new WaitForSeconds(1);
        inMoviment = true;
        ataque = false;
        berserkermode = false;
        yield break;
    }

    public virtual IEnumerator Combo()
    {
        // Aims at a random point whose x and z lie in -20..19, but only a single small Slerp step
        // is applied because this runs once.
        Quaternion rota3 = Quaternion.LookRotation((new Vector3(UnityEngine.Random.Range(-20, 20), transform.position.y, UnityEngine.Random.Range(-20, 20)) - transform.position) * 30, transform.up * Time.deltaTime);
        transform.rotation = Quaternion.Slerp(transform.rotation, rota3, rotspeed * Time.deltaTime);

        circulartpoint = UnityEngine.Random.insideUnitSphere * 20;
        circulartpoint += Player.transform.position;

        randclosecombat = UnityEngine.Random.Range(0, 2);
        inMoviment = false;
        attacktimer = attackcooldown;
        yield return new WaitForSeconds(0.5f);
        // Opens the combo window that FixedUpdate turns into punch and kick clips.
        combotimer = comboCooldown;

        GameObject atk = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
        atk.transform.parent = this.transform;
        yield return new WaitForSeconds(1);
        inMoviment = true;
        ataque = false;

        rand = UnityEngine.Random.Range(0, 4);

        yield break;
    }

    /// <summary>
    /// Only arms powerPunchtimer after 0.5 s. The dash, ray fan and cleanup happen in FixedUpdate.
    /// </summary>
    public virtual IEnumerator PowerPunch()
    {
        berserkermode = true;
        inMoviment = false;
        yield return new WaitForSeconds(0.5f);
        powerPunchtimer = PowerPunchCooldown;
        rand = UnityEngine.Random.Range(0, 4);
        yield break;
    }

    /// <summary>
    /// Spawns the punch effect 0.3 s after the ray hit, unparented, and ends berserker mode.
    /// </summary>
    public virtual IEnumerator AttackPunch()
    {
        yield return new WaitForSeconds(0.3f);
        GameObject atk = Instantiate(powerPunchObj, target.transform.position, target.transform.rotation) as GameObject;
        berserkermode = false;
        yield break;
    }

    public virtual IEnumerator Kiblast()
    {
        // Picks the next circulartpoint and mode, then holds still for the attack cooldown via
        // emespera. The ki blast spawns 0.8 s in and is not parented.
        circulartpoint = UnityEngine.Random.insideUnitSphere * 20;
        circulartpoint += Player.transform.position;


        randclosecombat = UnityEngine.Random.Range(0, 2);
        attacktimer = attackcooldown;
        emespera = attacktimer;
        inMoviment = false;
        yield return new WaitForSeconds(0.5f);
        anim.CrossFade("Kiblast");
        yield return new WaitForSeconds(0.3f);
        GameObject atk2 = Instantiate(KiblastObj, target.transform.position, target.transform.rotation) as GameObject;
        yield return new WaitForSeconds(1);
        inMoviment = true;
        ataque = false;

        rand = UnityEngine.Random.Range(0, 4);

        yield break;
    }


    /// <summary>
    /// Same sequence as Combo, apart from choosing no new circulartpoint.
    /// </summary>
    public virtual IEnumerator smash()
    {
        Quaternion rota3 = Quaternion.LookRotation((new Vector3(UnityEngine.Random.Range(-20, 20), transform.position.y, UnityEngine.Random.Range(-20, 20)) - transform.position) * 30, transform.up * Time.deltaTime);
        transform.rotation = Quaternion.Slerp(transform.rotation, rota3, rotspeed * Time.deltaTime);

        randclosecombat = UnityEngine.Random.Range(0, 2);
        inMoviment = false;
        attacktimer = attackcooldown;
        yield return new WaitForSeconds(0.5f);
        combotimer = comboCooldown;
        inMoviment = false;
        GameObject atk = Instantiate(comboObj, target.transform.position, target.transform.rotation) as GameObject;
        atk.transform.parent = this.transform;
        yield return new WaitForSeconds(1);
        inMoviment = true;
        ataque = false;

        rand = UnityEngine.Random.Range(0, 4);

        yield break;
    }


    public virtual void Main()
    {

    }
}
