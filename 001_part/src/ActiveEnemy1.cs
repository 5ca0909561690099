/*
 * Each Update measures this object's distance to the Player-tagged object, which is looked up
 * while call is 0, and switches two components on or off by that distance.
 */
using System;
using UnityEngine;

[Serializable]
public class ActiveEnemy1 : MonoBehaviour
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
            // A distance equal to inicialdistMin already turns the collider off, while
            // AdventureEnemyMedio stays on up to just under three times that distance.
            GetComponent<BoxCollider>().enabled = !(inicialdist >= inicialdistMin);
            GetComponent<AdventureEnemyMedio>().enabled = !(inicialdist >=
                inicialdistMin * 3);
        }
    }

    public virtual void Main()
    {
    }
}
