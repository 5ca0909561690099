/*
 * Creates one copy of spawnobject at target's position and rotation after tim seconds.
 */
using System.Collections;
using UnityEngine;

public class SpawnObcjects : MonoBehaviour
{
public GameObject spawnobject;
public float tim;
public GameObject target;

IEnumerator Start () {
yield return new WaitForSeconds (tim);

Instantiate (spawnobject, target.transform.position, target.transform.rotation);

}
}
