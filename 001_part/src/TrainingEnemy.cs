/*
 * Keeps a training dummy at its starting rotation and raises a hit flag on EnemyAnimator for as
 * long as a timer runs after any trigger tagged PlayerAttack.
 */
using UnityEngine;

[System.Serializable]
public class TrainingEnemy : MonoBehaviour
{


    public float movetoback = 0;
    public float[] movetobackcooldown;
    public float movetobackforce = 0;

    public Quaternion rot;

    // Use this for initialization
    void Start()
    {

        this.rot = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = this.rot;


        if (movetoback > 0)
            movetoback -= Time.deltaTime;

        // The test is strictly below zero, so the flags clear on the step the countdown
        // overshoots; a timer left at exactly 0 does not clear them again.
        if (movetoback < 0)
        {
            movetoback = 0;

            GetComponent<EnemyAnimator>().hit = false;
            GetComponent<EnemyAnimator>().hit1 = false;
            GetComponent<EnemyAnimator>().hitImpact = false;
        }
    }

    void OnTriggerEnter(Collider colliderTrigger)
    {

        if (colliderTrigger.gameObject.tag == "PlayerAttack")
        {
            GetComponent<EnemyAnimator>().hit = true;
            movetoback = movetobackcooldown[0];
        }
    }
}
