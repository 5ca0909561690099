/*
 * Keeps a single boss in play. Start binds the named boss spawn points and reorders them, and each
 * physics step checks whether the tracked boss still exists. When it does not, a new boss and a
 * spawn effect are placed at a random point.
 */
using UnityEngine;

public class SpawnBosses : MonoBehaviour
{
public GameObject[] inimigos;
public GameObject[] spawns;
public int maxEnemies;
public int minEnemies;
public GameObject[] activeEnemiesobj;
public GameObject esfera;
public GameObject esferaGet;

public int activeEnemies;
public bool spawnar;
public int calls;
public GameObject effect;
public int rand;
public GameObject[] getspawnpoints;
public GameObject temp1;
public float[] dist;
public float distMin;
public int loops;

void Start() {
 for(var i = 1; i < spawns.Length; i++)   spawns[i] = GameObject.Find("SpawnBossesPoint (" + i + ")");

Shufle();

}

void Shufle()
{

	// Shuffles slots loops..8, keeping a swap only when the two points lie further apart than
	// distMin or the slot is the last one; otherwise it retries from the same slot.
	for (var i = loops; i < 9; i++) {
	
	temp1 = spawns[i];

	var randomIndex = Random.Range(i, spawns.Length);
	
	spawns[i] = spawns[randomIndex];
	
	// Distance between the point leaving slot i and the point that would move into it.
	dist[i] = Vector3.Distance(temp1.transform.position, spawns[randomIndex].transform.position);
		
		
	if(dist[i] > distMin || i == spawns.Length - 1)
	{
	spawns[randomIndex] = temp1;
	// loops counts the settled slots, so a recursive call resumes at the first unsettled one.
	loops++;
	}
	else
	{
	spawns[i] = temp1;
	Shufle();
	}


}

}

void FixedUpdate() {

// A destroyed GameObject compares as false, so the count drops to 0 once the boss dies.
if (activeEnemiesobj[0]) { //1 ou mais
activeEnemies = 1;
}
else {
activeEnemies = 0;
}

if (activeEnemies == maxEnemies) {
	spawnar = false;
} else {
	spawnar = true;
}

if (spawnar == true) {
	if (activeEnemies <= minEnemies) {
		calls = maxEnemies - activeEnemies;
		if (calls > 0) {
			Spawn();
		}
	}
}
}

void Spawn(){
	for (var i = calls; i > 0; i--) {
	// The integer Random.Range excludes its upper bound, so index 0 of spawns and inimigos is
	// never drawn.
	rand = Random.Range(1, spawns.Length);
	Instantiate(effect, spawns[rand].transform.position, spawns[rand].transform.rotation);
	GameObject temp = Instantiate(inimigos[Random.Range(1, inimigos.Length)], spawns[rand].transform.position, transform.rotation);
	activeEnemiesobj[0] = temp.gameObject;
	calls -= 1;
	}
}
}
