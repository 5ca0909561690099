/*
 * Tracks an enemy car's health, swaps in a damaged model below half health and replaces the car
 * with an effect when health runs out. Each of four named attack triggers costs one point, sets a
 * hit flag on EnemyAnimator and starts a timer. Update counts that timer down, clears the flags
 * when it ends and pins the rotation to the one saved at start.
 */
using UnityEngine;

[System.Serializable]
public class Car : MonoBehaviour
{

    public int vida;
    public int maxvida;

    public float movetoback = 0;
    public float[] movetobackcooldown;
    public float movetobackforce = 0;
    public GameObject[] carobject;

    public GameObject target;
    public GameObject effect;

    public Quaternion rot;


    // Use this for initialization
    void Start()
    {

        this.rot = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        if (vida <= 0)
            MenosVida();
        // Integer division: with maxvida 5 the threshold is 2, so the damaged model shows from
        // vida 1 down.
        if (vida < maxvida / 2)
        {
            carobject[0].active = false;
            carobject[1].active = true;
        }
        transform.rotation = this.rot;


        if (movetoback > 0)
            movetoback -= Time.deltaTime;

        // This clears the hit flags on every frame the timer is idle, not only once.
        if (movetoback <= 0)
        {
            movetoback = 0;

            GetComponent<EnemyAnimator>().hit = false;
            GetComponent<EnemyAnimator>().hit1 = false;
            GetComponent<EnemyAnimator>().hitImpact = false;
        }
    }



    void OnTriggerEnter(Collider colliderTrigger)
    {
        if (colliderTrigger.gameObject.name == "KiBlastStun")
        {
            GetComponent<EnemyAnimator>().hit = true;
            // Each hit restarts the timer from the first entry of movetobackcooldown.
            movetoback = movetobackcooldown[0];
            vida = vida - 1;
        }

        if (colliderTrigger.gameObject.name == "ImpulsePunch")
        {
            GetComponent<EnemyAnimator>().hit = true;
            movetoback = movetobackcooldown[0];
            vida = vida - 1;
        }


        if (colliderTrigger.gameObject.name == "ImpulseKiblast")
        {
            GetComponent<EnemyAnimator>().hit1 = true;
            movetoback = movetobackcooldown[0];
            vida = vida - 1;
        }

        if (colliderTrigger.gameObject.name == "ImpulseEspecial")
        {
            GetComponent<EnemyAnimator>().hitImpact = true;
            movetoback = movetobackcooldown[0];
            vida = vida - 1;
        }
    }

    public virtual void MenosVida()
    {
        Instantiate(effect, target.transform.position, transform.rotation);
        Destroy(gameObject);

    }
}
