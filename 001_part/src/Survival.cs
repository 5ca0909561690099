/*
 * Survival spawner. Start binds points named "SpawnPoint1" onward. Every physics step it counts
 * "Enemy"-tagged objects, and once the count is at or below minEnemies, it spawns enough enemies
 * with effects to reach maxEnemies.
 */
using UnityEngine;

public class Survival : MonoBehaviour
{
public GameObject[] inimigos;
public GameObject[] spawns;
public int maxEnemies;
public int minEnemies;
public GameObject[] activeEnemiesobj;
public int activeEnemies;
public bool spawnar;
public int calls;
public GameObject effect;
public int rand;

void Start () {
int i;
for (i = 1; i < spawns.Length; i++) {
spawns[i] = GameObject.Find("SpawnPoint" + i );
}

}

void FixedUpdate() {
activeEnemiesobj = GameObject.FindGameObjectsWithTag("Enemy");
activeEnemies = activeEnemiesobj.Length;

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
	// The integer Random.Range excludes spawns.Length and starts at 1, so point 0 is never used.
	rand = Random.Range(1, spawns.Length);
	Instantiate(effect, spawns[rand].transform.position, spawns[rand].transform.rotation);
	Instantiate(inimigos[Random.Range(1, inimigos.Length)], spawns[rand].transform.position, transform.rotation);
	calls -= 1;
	}
}
}
