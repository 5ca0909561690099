/*
 * Holds an enemy in an intro state until the object tagged Player comes within distMin. It then
 * turns the enemy toward the player and runs InitializeEnemy, which shows obj[0] and sets
 * EnemyAnimatorAdventure.initialanimation for tim seconds. After that it disables this component
 * and switches the BoxCollider on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class InicialAnimAdventureMode : MonoBehaviour {

	public float tim;
	public float dist;
	public Transform player;
	public float distMin;
	public bool active;
	public GameObject[] obj;
	// Use this for initialization
	public virtual void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		GetComponent<BoxCollider> ().enabled = false;
	}
	
	public virtual void FixedUpdate () {
		if(player) dist = Vector3.Distance (player.position, transform.position);
		if (dist < distMin) {
			StartCoroutine (InitializeEnemy ());
			active = true;
			transform.rotation = Quaternion.LookRotation (player.position - transform.position, transform.up *100);
		}
	}
	public virtual IEnumerator InitializeEnemy(){
		GetComponent<EnemyAnimatorAdventure> ().initialanimation = true;
		obj[0].active = true;
		yield return new WaitForSeconds (tim);
		obj[0].active = false;
		GetComponent<EnemyAnimatorAdventure> ().initialanimation = false;
		active = false;
		// Disabling this component stops FixedUpdate, so active stays false from here on.
		GetComponent<InicialAnimAdventureMode> ().enabled = false;
		GetComponent<BoxCollider> ().enabled = true;
	}
}
