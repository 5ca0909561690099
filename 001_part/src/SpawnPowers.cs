/*
 * Drops an opening burst of power pickups at random targets. If searchT is set, it rebinds the
 * targets by name, then spawns one pickup at a random target after each random wait between timMin
 * and timMax.
 */
using System.Collections;
using UnityEngine;

public class SpawnPowers : MonoBehaviour
{
public GameObject spawnobject;
public float timMin;
public float timMax;
public GameObject[] target;
public int rand;
public bool searchT;
public int randtarget;

IEnumerator Start () {
       var i = 0;
       while (i < 15) {
           i += 1;
           rand = Random.Range(0, target.Length);
           		// A roll matching the previous one is skipped, so the 15 rolls yield at most 15
           		// pickups and never two in a row on one target.
           		if (rand != randtarget) {
				Instantiate (spawnobject, target[rand].transform.position, target[rand].transform.rotation);
			}
			randtarget = rand;
	
}

	if (searchT == true) {

       var k = 0;
       for (k=0; k<target.Length; k++) {
			// Binding starts at "PowerPoint (0)", so the burst above used the targets as assigned
			// before this search.
			target[k] = GameObject.Find("PowerPoint (" + k + ")");
			}


}

       var j = 0;
       while (true) {
           j += 1;
           if(j > 1000) break;
yield return new WaitForSeconds (Random.Range (timMin, timMax));
 rand = Random.Range(0, target.Length);
Instantiate (spawnobject, target[rand].transform.position, target[rand].transform.rotation);
	
}
}



}
