/*
 * Spawns spawnobject at a random target after a random wait between timMin and timMax, repeating
 * 1000 times.
 */
using System.Collections;
using UnityEngine;

public class SpawnFruits : MonoBehaviour
{
public GameObject spawnobject;
public float timMin;
public float timMax;
public GameObject[] target;
public int rand;

IEnumerator Start () {
       var i = 0;
    
       while (true) {
           i += 1;
           if(i > 1000) break;
yield return new WaitForSeconds (Random.Range (timMin, timMax));
 rand = Random.Range(0, target.Length);
Instantiate (spawnobject, target[rand].transform.position, target[rand].transform.rotation);
	
}
}

}
