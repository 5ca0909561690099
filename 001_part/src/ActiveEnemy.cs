/*
 * Each Update measures this object's distance to the Player-tagged object, which is looked up
 * while call is 0, and switches two components on or off by that distance.
 */
using System;
using UnityEngine;

[Serializable]
public class ActiveEnemy : MonoBehaviour
{
    public float inicialdist;

    public float inicialdistMin;

    public Transform Player;

    public Transform myTransform;

    public int call;

    public virtual void Update()
    {
        if (call == 0)
        {
            Player = GameObject.FindGameObjectWithTag("Player").transform;
        }

        myTransform = transform;
        if (Player)
        {
            call = 1;
            inicialdist = Vector3.Distance(Player.position, myTransform.position);
            // With inicialdistMin 10 and a distance of 20, the BoxCollider is off but
            // AdventureEnemy stays on, since 20 is under 30.
            GetComponent<BoxCollider>().enabled = !(inicialdist >= inicialdistMin);
            GetComponent<AdventureEnemy>().enabled = !(inicialdist >=
                inicialdistMin * 3);
        }
    }

    public virtual void Main()
    {
    }
}
