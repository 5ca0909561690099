/*
 * Shows radar[0] while the player is closer than distMin and hides it when farther away. The
 * lookup by the Player tag repeats each step until a player is found, and then call stays at 1.
 */
using UnityEngine;
[System.Serializable]
public class Radar : MonoBehaviour {

	public Transform mytransform;
	public Transform player;
	public float dist;
	public float distMin;
	public GameObject[] radar;
	public int call;
	public virtual void FixedUpdate () {
		if (call == 0) player = GameObject.FindGameObjectWithTag ("Player").transform;
		if (player) call = 1;
		mytransform = transform;
		if(player) dist = Vector3.Distance (player.position, mytransform.position);
		if (dist < distMin) {
			radar [0].active = true;
		}
		if (dist > distMin) {
			radar [0].active = false;
		}
	}
}
