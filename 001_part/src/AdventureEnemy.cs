/*
 * Drives one roaming enemy each physics step: it pins the height, keeps only yaw, and measures
 * distance either to the Player, when within distMin, or to a wander point. Countdown fields drop
 * by Time.deltaTime and, on passing below zero, switch between searchMove (walking to the point)
 * and atacando (facing the Player). The Attack coroutine spawns especialObj at target after a
 * delay. Trigger hits count a kill, deflect on Fire or knock the enemy back, and four timers are
 * copied to AdventureEnemyAnimator every step.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AdventureEnemy : MonoBehaviour
{
    public bool control;

    public bool atacando;

    public bool searchMove;

    public bool distPlayer;

    public int inimigosmortos;

    public float speed;

    public float rotspeed;

    public float dist;

    public float disttoplayer;

    public float distMin;

    public float distMax;

    public Transform Player;

    public Transform myTransform;

    public Vector3 pointtomove;

    public Vector3 InitialRotaion;

    public Vector3 initialPosition;

    public float atacipationactiontime;

    public float[] atacipationactiontimecooldown;

    public float especialtimer;

    public float especialtimercooldown;

    public GameObject especialObj;

    public float antecipationaction;

    public float antecipationactioncooldown;

    public float tonewpositiontime;

    public float[] tonewpositioncooldown;

    public float searchnewposition;

    public float[] searchnewpositioncooldown;

    public Transform target;

    public int hits;

    public int wait;

    public float rodaraocolidirTime;

    public float rodaraocolidirCooldown;

    public float movetoback;

    public float[] movetobackcooldown;

    public float movetobackforce;

    public virtual void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        InitialRotaion = transform.eulerAngles;
        InitialRotaion.y = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = InitialRotaion;
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        initialPosition = transform.position;
        // The first wander point lies within 15 units of the spawn position on x and z, at the
        // Player's height.
        pointtomove = new Vector3(UnityEngine.Random.Range(initialPosition.x - 15,
            initialPosition.x + 15), Player.position.y, UnityEngine.Random.Range(initialPosition.z - 15,
            initialPosition.z + 15));
    }

    public virtual void FixedUpdate()
    {
        // timers needs at least four slots, which receive in order the reposition timer, the
        // special timer, the current distance and the knockback timer.
        GetComponent<AdventureEnemyAnimator>().timers[0] = tonewpositiontime;
        GetComponent<AdventureEnemyAnimator>().timers[1] = especialtimer;
        GetComponent<AdventureEnemyAnimator>().timers[2] = dist;
        GetComponent<AdventureEnemyAnimator>().timers[3] = movetoback;
        inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
        Quaternion a = default(Quaternion);
        float height = -1.53f;
        Vector3 position = transform.position;
        position.y = height;
        transform.position = position;
        // These lines zero the quaternion's x and z components directly, not Euler angles.
        Quaternion rotation = transform.rotation;
        rotation.z = 0;
        transform.rotation = rotation;
        Quaternion rotation2 = transform.rotation;
        rotation2.x = 0;
        transform.rotation = rotation2;
        myTransform = transform;
        Quaternion rotation3 = transform.rotation;
        rotation3.z = 0;
        transform.rotation = rotation3;
        Quaternion rotation4 = transform.rotation;
        rotation4.x = 0;
        transform.rotation = rotation4;
        if (Player)
        {
            disttoplayer = Vector3.Distance(Player.position, myTransform.position);
        }

        // With distMin 8, a Player 5 away makes dist the distance to the Player, while at 20 away
        // dist is measured to pointtomove instead. disttoplayer keeps its last value if Player is
        // gone.
        distPlayer = !(disttoplayer >= distMin);
        if (Player && distPlayer)
        {
            dist = Vector3.Distance(Player.position, myTransform.position);
        }

        if (!distPlayer)
        {
            dist = Vector3.Distance(pointtomove, myTransform.position);
        }

        if (especialtimer > 0)
        {
            especialtimer -= Time.deltaTime;
        }

        // Only an overshoot below zero clears atacando, which ends the attack window that Attack
        // started.
        if (especialtimer < 0)
        {
            atacando = false;
            especialtimer = 0;
        }

        if (rodaraocolidirTime > 0)
        {
            rodaraocolidirTime -= Time.deltaTime;
        }

        if (rodaraocolidirTime < 0)
        {
            rodaraocolidirTime = 0;
        }

        if (rodaraocolidirTime > 0)
        {
            rodaraocolidirTime -= Time.deltaTime;
        }

        if (rodaraocolidirTime < 0)
        {
            rodaraocolidirTime = 0;
        }

        // Within 10 units of the current target, a new wander point is drawn up to 50 units away
        // and set to the Player's height.
        if (Player && !(dist >= 10))
        {
            pointtomove = transform.position + (UnityEngine.Random.insideUnitSphere * 50f);
            pointtomove.y = Player.position.y;
        }

        // Writing -0.1 forces the expiry branch below to run in this same step, so the mode is
        // chosen again at once.
        if (!(dist <= distMin) && !searchMove && antecipationaction == 0)
        {
            tonewpositiontime = -0.1f;
        }

        if (!(dist >= distMin) && distPlayer && !atacando)
        {
            tonewpositiontime = -0.1f;
        }

        if (tonewpositiontime > 0)
        {
            tonewpositiontime -= Time.deltaTime;
        }

        if (tonewpositiontime < 0)
        {
            tonewpositiontime = 0;
            // Beyond distMin the enemy searches and inside it attacks; a dist exactly equal to
            // distMin matches neither branch and keeps the current modes.
            if (!(dist <= distMin))
            {
                searchMove = true;
                atacando = false;
            }

            if (!(dist >= distMin))
            {
                searchMove = false;
                atacando = true;
            }

            wait = 0;
        }

        if (atacipationactiontime > 0)
        {
            atacipationactiontime -= Time.deltaTime;
        }

        // The anticipation delay ends by overshoot, which starts one Attack coroutine and zeroes
        // the timer so it does not fire again until rearmed.
        if (atacipationactiontime < 0)
        {
            atacipationactiontime = 0;
            StartCoroutine(Attack());
        }

        if (control)
        {
            if (!searchMove && !(dist >= distMin))
            {
                // wait works as a latch: only the first in-range step arms the anticipation delay
                // from atacipationactiontimecooldown[0]. It stays 1 until Attack finishes or the
                // reposition timer expires.
                if (wait == 0)
                {
                    atacipationactiontime = atacipationactiontimecooldown[0];
                    tonewpositiontime = 0;
                    searchMove = false;
                    atacando = true;
                }

                wait = 1;
                if (atacando && !(atacipationactiontime <= 0))
                {
                    if (Player != null)
                    {
                        a = Quaternion.LookRotation(
                            Player.position - myTransform.position,
                            transform.up * Time.deltaTime);
                    }

                    // Slerp by rotspeed times deltaTime turns part of the remaining angle on each
                    // step, so rotspeed 5 at a 0.02 s step closes 10 percent.
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, a, rotspeed * Time.deltaTime);
                }
            }

            if (searchMove && !atacando)
            {
                // Walking happens only while the reposition timer is zero, so an armed pause stops
                // movement even outside distMin.
                if (!(dist <= distMin) && tonewpositiontime == 0)
                {
                    transform.Translate(Vector3.forward * speed * Time.deltaTime);
                    Quaternion b = Quaternion.LookRotation(pointtomove - myTransform.position,
                        transform.up * Time.deltaTime);
                    transform.rotation = Quaternion.Slerp(myTransform.rotation, b, rotspeed * Time.deltaTime);
                }

                // Arriving inside distMin while searching arms one reposition pause from
                // tonewpositioncooldown[0].
                if (!(dist >= distMin))
                {
                    if (wait == 0)
                    {
                        tonewpositiontime = tonewpositioncooldown[0];
                    }

                    wait = 1;
                }
            }
        }

        // While movetoback is positive, control is cleared and the enemy backs up at
        // movetobackforce units per second.
        if (movetoback > 0)
        {
            control = false;
            movetoback -= Time.deltaTime;
            transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
        }

        if (movetoback < 0)
        {
            movetoback = 0;
        }
    }

    /// <summary>
    /// hits guards a burst of triggers: it is raised on a counted hit and reset to 0 after 0.05 s,
    /// so the checks on hits ignore other triggers within that window.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        if (colliderTrigger.gameObject.tag == "DeadZone" && hits < 1)
        {
            hits++;
            inimigosmortos++;
            PlayerPrefs.SetInt("InimigosMortos", inimigosmortos);
            Destroy(gameObject, 1f);
        }

        if (rodaraocolidirTime == 0 && colliderTrigger.tag == "Fire")
        {
            rodaraocolidirTime = rodaraocolidirCooldown;
            // At most once per rodaraocolidirCooldown, a Fire trigger turns the enemy to a random
            // yaw within 50 degrees either side of hitrot's yaw.
            Quaternion hitrot = Quaternion.LookRotation(-transform.position, colliderTrigger.transform.position);
            transform.rotation = Quaternion.Euler(transform.rotation.x,
                UnityEngine.Random.Range(hitrot.eulerAngles.y - 50, hitrot.eulerAngles.y + 50),
                transform.rotation.z);
        }

        if (hits == 0)
        {
            // KiBlastStun schedules destruction without raising hits, while the three impulse
            // names also push the enemy back through movetobackcooldown[0].
            if (colliderTrigger.gameObject.name == "KiBlastStun")
            {
                Destroy(gameObject, 1f);
            }

            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulsePunch")
            {
                movetoback = movetobackcooldown[0];
                Destroy(gameObject, 1f);
                hits++;
            }

            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseKiblast")
            {
                movetoback = movetobackcooldown[0];
                Destroy(gameObject, 1f);
                hits++;
            }

            if (hits == 0 && colliderTrigger.gameObject.name == "ImpulseEspecial")
            {
                movetoback = movetobackcooldown[0];
                Destroy(gameObject, 1f);
                hits++;
            }
        }

        yield return new WaitForSeconds(0.05f);
        hits = 0;
    }

    public virtual IEnumerator Attack()
    {
        // The spawn happens only if atacando is still set after especialtimercooldown seconds;
        // clearing wait afterwards lets the next in-range step arm a new anticipation delay.
        especialtimer = especialtimercooldown;
        yield return new WaitForSeconds(especialtimercooldown);
        if (atacando)
        {
            Instantiate(especialObj, target.position, target.rotation);
        }

        wait = 0;
    }

    public virtual void Main()
    {
    }
}
