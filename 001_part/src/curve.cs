/*
 * Wanders around a point near the player. In Start it picks a point within ±15 on x and z of the
 * player, at the player's height.
 */
using System;

using UnityEngine;

[Serializable]
public class curve : MonoBehaviour
{
	public bool hcq;
	public float speed;
	
	public Transform player;
	
	public Transform myTransform;
	public Vector3 pointtomove;
	public float disttopoint;
	
	public float rot;
	
	// Use this for initialization
	void Start () {
		
		player = GameObject.FindGameObjectWithTag("Player").transform;
		
		pointtomove = new Vector3(UnityEngine.Random.Range(player.position.x-15,player.position.x+15),player.position.y,UnityEngine.Random.Range(player.position.z-15,player.position.z+15));
	}
	
	// Update is called once per frame
	void Update () {
		
		// Within 10 units of the current point, the object picks new speed and turn values and a
		// new point.
		myTransform = transform;
		disttopoint = Vector3.Distance(myTransform.position, pointtomove);
		
		if(disttopoint<10)
		{
			// The turn rate is 1 to 2, and the speed is 10 to 15 units per second.
			rot = UnityEngine.Random.Range(1f,2f);
			
			speed = UnityEngine.Random.Range(10f,15f);
			
			// This new point lies within 50 units of the world origin, not the player, with its
			// height set to the player's.
			pointtomove = UnityEngine.Random.insideUnitSphere * 50; pointtomove.y = player.position.y;
		}
			
		// Only when hcq is set does the object move forward and turn smoothly toward the point.
		// The distance check above runs every frame regardless.
		if(hcq==true)
		{
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
			
			Quaternion rotto = Quaternion.LookRotation(pointtomove - myTransform.position, transform.up * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(myTransform.rotation, rotto, rot * Time.deltaTime);
		}
	}
}
