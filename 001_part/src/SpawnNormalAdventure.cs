/*
 * Does the same refill as the "Enemy" spawner, but for "EnemySimple"-tagged objects. After waiting
 * 3 seconds it binds the "NormalEnemySpawn (n)" points. Each physics step it then tops the count
 * back up to maxEnemies once it has dropped to minEnemies or below.
 */
using System.Collections;
using UnityEngine;

public class SpawnNormalAdventure : MonoBehaviour
{
public bool func;
public GameObject[] inimigos;
public GameObject[] spawns;
public int maxEnemies;
public int minEnemies;
public GameObject[] AllactiveEnemiesobj;
public GameObject[] activeEnemiesobj;
public int temp;
public int activeEnemies;
public bool spawnar;
public int calls;
public GameObject effect;
public int rand;

IEnumerator Start () {
yield return new WaitForSeconds(3);

for (var i = 1; i < spawns.Length; i++) {
spawns[i] = GameObject.Find("NormalEnemySpawn (" + i + ")");
}

func = true;
}

void FixedUpdate() {
if (func) {
activeEnemiesobj = GameObject.FindGameObjectsWithTag("EnemySimple");
activeEnemies = activeEnemiesobj.Length;

if (activeEnemies == maxEnemies) {
	spawnar = false;
} else {
	spawnar = true;
}

if (spawnar == true) {
	if (activeEnemies <= minEnemies) {
		// For example, with maxEnemies 4 and minEnemies 0, clearing every enemy gives 4 calls.
		// Spawn runs its loop exactly that many times.
		calls = maxEnemies - activeEnemies;
		if (calls > 0) {
			Spawn();
		}
	}
}
}
}

void Spawn(){
	for (var i = calls; i > 0; i--) {
	// Slot 0 of spawns is never picked, which matches the binding loop that starts at 1.
	rand = Random.Range(1, spawns.Length);
	Instantiate(effect, spawns[rand].transform.position, spawns[rand].transform.rotation);
	Instantiate(inimigos[Random.Range(1, inimigos.Length)], spawns[rand].transform.position, transform.rotation);
	calls -= 1;
	}
}
}
