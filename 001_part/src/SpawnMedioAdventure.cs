/*
 * Keeps the number of "Enemy"-tagged objects topped up. After a 3-second delay, Start binds the
 * named spawn points and sets func. Every physics step, FixedUpdate recounts the tagged enemies,
 * and Spawn creates enemies with a spawn effect at random points.
 */
using System.Collections;
using UnityEngine;

public class SpawnMedioAdventure : MonoBehaviour
{
public bool func;
public GameObject[] inimigos;
public GameObject[] spawns;
public int maxEnemies;
public int minEnemies;
public GameObject[] AllactiveEnemiesobj;
public GameObject[] activeEnemiesobj;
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
activeEnemiesobj = GameObject.FindGameObjectsWithTag("Enemy");
activeEnemies = activeEnemiesobj.Length;

if (activeEnemies == maxEnemies) {
	spawnar = false;
} else {
	spawnar = true;
}

if (spawnar == true) {
	// A refill starts only once the count falls to minEnemies. For example, with maxEnemies 5 and
	// minEnemies 1, a count of 1 gives 4 calls.
	if (activeEnemies <= minEnemies) {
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
	rand = Random.Range(1, spawns.Length);
	Instantiate(effect, spawns[rand].transform.position, spawns[rand].transform.rotation);
	// The enemy prefab is drawn from index 1 upward, so inimigos[0] is never spawned.
	Instantiate(inimigos[Random.Range(1, inimigos.Length)], spawns[rand].transform.position, transform.rotation);
	calls -= 1;
	}
}
}
