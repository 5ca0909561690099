/*
 * Tracks enemies inside a trigger in Obj, counts them in hits, and eases the orthographic camera
 * size toward zoomMin or zoomMax by that count.
 */
using UnityEngine;

[System.Serializable]
public class ZoomEnemyDistance1 : MonoBehaviour
{

	public Camera cam;
	public float speed;
	public float newzoom;
	public float zoomMin;
	public float zoomMax;
	public GameObject[] Obj;
	public int hits;
	public int coli;

	// Use this for initialization
	void Start ()
	{
	}
	
	void FixedUpdate ()
	{
		cam.orthographicSize = Mathf.Lerp (cam.orthographicSize, newzoom, Time.deltaTime * speed);
		// At exactly 4 hits neither branch runs, so the previous zoom target stays.
		if (hits < 4)
			newzoom = zoomMin;

		if (hits > 4)
			newzoom = zoomMax;
	}

	void OnTriggerEnter (Collider collider)
	{
		if (coli == 0) {
			if (collider.gameObject.tag == "Enemy") {
				// Example: with hits 0 and Obj[1] empty, hits becomes 1 and Obj[1] is set; if
				// Obj[1] is filled, hits stays 0 and Obj[0] is overwritten. Obj must be longer
				// than hits + 1.
				if (this.Obj [hits + 1] == null) {
					hits++;
					coli++;
				}
				Obj [hits] = collider.gameObject;	
			}

			if (collider.gameObject.tag == "EnemySimple") {
				if (this.Obj [hits + 1] == null) {
					hits++;
					coli++;
				}
				Obj [hits] = collider.gameObject;	
			}
		}
		coli = 0;
	}

	void OnTriggerExit (Collider collider)
	{
		if (coli == 0) {
			if (collider.gameObject.tag == "Enemy") {
				// Steps the count down when the current slot is occupied, and clears that slot.
				if (this.Obj [hits]) {
					hits--;
					coli++;
				}
				Obj [hits + 1] = null;
			}

			if (collider.gameObject.tag == "EnemySimple") {
				if (this.Obj [hits]) {
					hits--;
					coli++;
				}
				Obj [hits + 1] = null;
			}
		}
		coli = 0;
	}
}
