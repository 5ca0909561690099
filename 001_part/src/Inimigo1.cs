/*
 * Drives a ground-following enemy that dashes forward, turns away from obstacles and attacks the
 * player when it is seen up close. When not attacking, a downward ray against the WorldGround
 * layer snaps it onto the surface and aligns it with the surface normal. It moves by changing
 * transform.position rather than Rigidbody velocity. View rays start the Ataque coroutine, which
 * halts movement, spawns Kiblast and then resumes, while obstacle rays start a rottime countdown
 * for turning toward a random yaw. A PlayerAttack trigger sets impact, which removes control until
 * impact counts down past -2; FixedUpdate, the coroutine and the trigger share the flags ataque,
 * inMoviment, rottime and impact.
 */
using System;
using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;
[Serializable]
public class Inimigo1 : MonoBehaviour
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
            if (!ataque)
            {
                Debug.DrawRay(transform.position, -transform.up * 2, Color.green);
                // The ray reaches 20 units down and only tests the layer named WorldGround.
                if (Physics.Raycast(transform.position, -transform.up, out hit, 20, 1 << LayerMask.NameToLayer("WorldGround")))
                {
                    float distToGround = hit.distance;
                    // FromToRotation turns the current up axis onto the surface normal and keeps
                    // the heading. A Slerp with t = 1 then gives rot2 exactly, so alignment is
                    // instant.
                    var rot2 = Quaternion.FromToRotation(transform.up, hit.normal) * transform.rotation;
                    transform.rotation = Quaternion.Slerp(transform.rotation, rot2, 1);
                    // Snaps the enemy to 0.2 units above the hit point along the normal, which
                    // overrides any vertical motion each step.
                    transform.position = hit.point + hit.normal * 0.2f;
                }
            }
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
                    // and rottime is exactly 0, meaning no turn is pending. Setting ataque blocks
                    // a second coroutine and also pauses ground snapping.
                    if (!ataque && !(dist >= distMin) && rottime == 0)
                    {
                        anim.CrossFade("FinalFlash_001");
                        StartCoroutine(Ataque());
                        ataque = true;
                    }
                }
                direction = stepAngle * direction;
            }

            if (ataque)
                transform.rotation = Quaternion.LookRotation(Player.position - transform.position, transform.up * Time.deltaTime * rotspeed);
             // Movement is a direct translation of speed units per second along forward, so
             // nothing here gives the Rigidbody a velocity.
             if (inMoviment){
               anim.CrossFade("dash_001");
               transform.position = transform.position + transform.forward * Time.deltaTime * speed;
             }
            for (int i = 0; i < targetray.Length; i++)
            {
                Debug.DrawRay(targetray[i].position, targetray[i].forward * raydist, Color.green);
                // ChangeRotation makes rottime nonzero, so only the first obstacle ray that hits
                // in a step chooses newrot.
                if (rottime == 0 && Physics.Raycast(targetray[i].position, targetray[i].forward, out hit, raydist, layermask))
                {
                    ChangeRotation();
                    // Picks a random yaw within 60 degrees either side of the obstacle's yaw.
                    newrot = Quaternion.Euler(transform.eulerAngles.x, UnityEngine.Random.Range(hit.transform.eulerAngles.y - 60, hit.transform.eulerAngles.y + 60), transform.eulerAngles.z);
                }
            }
            // During a turn the enemy does not advance and slerps toward newrot by deltaTime each
            // step.
            if (!(rottime <= 0f))
            {
                rottime -= Time.deltaTime;
                inMoviment = false;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                transform.rotation = Quaternion.Slerp(transform.rotation, newrot, Time.deltaTime);
                anim.CrossFade("stopdash");
            }
            // The countdown overshoots below zero; resetting it to exactly 0 restores the == 0
            // tests and restarts the dash.
            if (!(rottime >= 0f))
            {
                inMoviment = true;
                rottime = 0;
            }
        }
        // While impact is positive the enemy is stunned and its dash object is hidden. Once impact
        // drops below 0 it counts on through the GroundFly pose. Past -2 it recovers, so
        // impactcooldown 1 gives about three seconds without control.
        if (!(impact <= 0f))
        {
            dash.active = false;
            control = false;
            impact -= Time.deltaTime;
            anim.CrossFade("HitImpact");
            // This class only ever sets velocity to zero, so the body turns toward the attacker
            // only when physics has given the Rigidbody motion.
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
        // Kiblast appears two seconds after the attack begins, at target's position and rotation.
        // Movement resumes one second later.
        yield return new WaitForSeconds(2);
        Instantiate(Kiblast, target.transform.position, target.transform.rotation);
        yield return new WaitForSeconds(1);
        inMoviment = true;
        ataque = false;
    }

    public virtual IEnumerator OnTriggerEnter(Collider colliderTrigger)
    {

        if (colliderTrigger.gameObject.tag == "PlayerAttack")
        {
            hitrot = colliderTrigger.transform.position - transform.position;
            // Negating makes hitrot point from the attacker toward this enemy.
            hitrot = -hitrot.normalized;
            impact = impactcooldown;
            // The object leaves its parent one second after being hit.
            yield return new WaitForSeconds(1);
            transform.parent = null;
        }
    }

    public virtual void Main()
    {
    }
}
