/*
 * Drives an enemy that dashes forward, turns away from obstacles and attacks the player when it is
 * seen up close. Each physics step, while control is set, 13 view rays look for the player; a hit
 * while the player is nearer than distMin starts the Ataque coroutine, which halts movement,
 * spawns Kiblast and then resumes. Obstacle rays start a rottime countdown, during which the enemy
 * stands still and turns toward a random yaw. The flags ataque, inMoviment, rottime and impact are
 * shared by FixedUpdate, the coroutine and the trigger handler. A PlayerAttack trigger sets
 * impact, which takes away control until impact counts down past -2.
 */
using System;
using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;
[Serializable]
public class Inimigo : MonoBehaviour
{
    public bool control;

    public Animation anim;

    public Transform Player;

    public float dist;

    public float distMin;

    public bool ataque;

    public GameObject Kiblast;

    public Quaternion InitialRotaion;

    public float speed;

    public float rotspeed;

    public Vector3 force;

    public float angle;

    public Transform target;

    public Transform[] targetray;

    public Transform[] targetrayAngleView;

    public float raydist;

    public float raydist1;

    public LayerMask layermask;

    public LayerMask layermask1;

    public bool CheckRay;

    public float rottime;

    public float rottimecooldown;

    public bool inMoviment;

    public Quaternion newrot;

    public float impact;

    public float impactcooldown;

    public Vector3 hitrot;

    public GameObject body;

    public Vector3 bodyinicialrot;

    public GameObject dash;

    public float angleview;

    public Quaternion startingAngle = Quaternion.AngleAxis(-60, Vector3.up);

    public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);

    public virtual void Start()
    {
        // An object tagged Player must exist when this starts, or reading transform fails.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        // Random.Range with int arguments excludes the upper bound, so the yaw is a whole degree
        // from 0 to 359.
        InitialRotaion = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);
    }

    public virtual void FixedUpdate()
    {
        RaycastHit hit;
        Quaternion q = transform.rotation * startingAngle;
        Vector3 direction = transform.forward;
        Vector3 pos = transform.position;
        if (control)
        {
            dist = Vector3.Distance(Player.position, transform.position);
            // The fixed count of 13 needs targetrayAngleView to hold at least 13 entries, or
            // indexing throws.
            for (int h = 0; h < 13; h++)
            {
                Debug.DrawRay(targetrayAngleView[h].position, targetrayAngleView[h].forward * raydist1, Color.red);
                if (Physics.Raycast(targetrayAngleView[h].position, targetrayAngleView[h].forward, raydist1, layermask1))
                {
                    Debug.Log("RayHit");
                    // Attacks only if none is running, the player is strictly closer than distMin,
                    // and no turn is pending, since rottime is exactly 0 only when idle. Setting
                    // ataque stops the remaining rays from starting a second coroutine.
                    if (!ataque && !(dist >= distMin) && rottime == 0)
                    {
                        anim.CrossFade("FinalFlash_001");
                        StartCoroutine(Ataque());
                        ataque = true;
                    }
                }
                direction = stepAngle * direction;
            }

            // LookRotation uses only the direction of the up vector, so the deltaTime and rotspeed
            // scaling does not change the result.
            if (ataque)
                transform.rotation = Quaternion.LookRotation(Player.position - transform.position, transform.up * Time.deltaTime * rotspeed);
            if (inMoviment)
            {
                anim.CrossFade("dash_001");
                GetComponent<Rigidbody>().velocity = transform.forward * speed;
            }
            if (!inMoviment)
                GetComponent<Rigidbody>().velocity = Vector3.zero;
            for (int i = 0; i < targetray.Length; i++)
            {
                Debug.DrawRay(targetray[i].position, targetray[i].forward * raydist, Color.green);
                // Because ChangeRotation sets rottime, later rays in the same step fail the
                // rottime == 0 test and do not choose another heading.
                if (rottime == 0 && Physics.Raycast(targetray[i].position, targetray[i].forward, out hit, raydist, layermask))
                {
                    ChangeRotation();
                    // Picks a random yaw within 60 degrees either side of the obstacle's heading.
                    newrot = Quaternion.Euler(transform.eulerAngles.x, UnityEngine.Random.Range(hit.transform.eulerAngles.y - 60, hit.transform.eulerAngles.y + 60), transform.eulerAngles.z);
                }
            }
            // During a turn the body stops and slerps toward newrot by deltaTime each step. For
            // example, with rottimecooldown 1 and a 0.02 s step, this runs about 50 steps.
            if (!(rottime <= 0f))
            {
                rottime -= Time.deltaTime;
                inMoviment = false;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                transform.rotation = Quaternion.Slerp(transform.rotation, newrot, Time.deltaTime);
                anim.CrossFade("stopdash");
            }
            // The countdown usually overshoots below zero. Resetting it to exactly 0 re-enables
            // the == 0 checks above and restarts the dash.
            if (!(rottime >= 0f))
            {
                inMoviment = true;
                rottime = 0;
            }
        }
        // Impact runs in phases. While it is positive the enemy is stunned. Between 0 and -2 it
        // tilts to 35 degrees and plays GroundFly. Below -2 control and dash return. For example,
        // impactcooldown 1 gives about 1 s of HitImpact, then about 2 s of GroundFly.
        if (!(impact <= 0f))
        {
            dash.active = false;
            control = false;
            impact -= Time.deltaTime;
            anim.CrossFade("HitImpact");
            if (GetComponent<Rigidbody>().velocity != Vector3.zero)
                body.transform.rotation = Quaternion.LookRotation(-hitrot);
        }
        if (!(impact >= 0f))
        {
            impact -= Time.deltaTime;
            body.transform.localEulerAngles = new Vector3(35, 0, 0);
            anim.CrossFade("GroundFly");
        }
        if (!(impact >= -2f))
        {
            dash.active = true;
            control = true;
            impact = 0;
        }
    }

    public virtual void ChangeRotation()
    {
        rottime = rottimecooldown;
    }

    public virtual IEnumerator Ataque()
    {
        inMoviment = false;
        yield return new WaitForSeconds(2);
        // The blast spawns two seconds after the attack starts, at target's position and facing.
        // ataque clears one second later.
        Instantiate(Kiblast, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(1);
        inMoviment = true;
        ataque = false;
    }

    /// <summary>
    /// Unity accepts OnTriggerEnter as a coroutine. The object detaches from its parent one second
    /// after the hit, while impact is already counting down.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {
        if (colliderTrigger.gameObject.tag == "PlayerAttack")
        {
            hitrot = colliderTrigger.transform.position - transform.position;
            hitrot = -hitrot.normalized;
            impact = impactcooldown;
            yield return new WaitForSeconds(1);
            transform.parent = null;
        }
    }

    public virtual void Main()
    {
    }
}
