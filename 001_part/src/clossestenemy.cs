/*
 * Each physics step gathers all objects tagged "Enemy" and "EnemySimple" and measures their
 * distances. In especial mode it casts a fan of rays to pick a lock target. If the fan found one,
 * the object turns toward that target while any gathered enemy is within mindist.
 */
using System;

using UnityEngine;

using UnityEngine.UI;

[Serializable]
public class clossestenemy : MonoBehaviour
{
	public GameObject[] closestenemy;
	public GameObject[] closestenemy1;
	public float[] dist;
	public float[] dist1;
	public float mindist;
	public float rotspeed;
	
	public Transform targetray;
	public float raydist;
	
	/// <summary>
	/// Each ray in the fan is this much further rotated about world up than the one before.
	/// </summary>
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	
	public LayerMask layermask;
	
	public bool especial;
	
	public GameObject enemytolock;
	
	public int lenghtn;
	public int lenghtn1;
	
	void FixedUpdate () {
		
		Vector3 dist_to_ray;
		
		dist_to_ray = targetray.forward;
		
		RaycastHit rayhit;
		
		closestenemy = GameObject.FindGameObjectsWithTag("Enemy");
		closestenemy1 = GameObject.FindGameObjectsWithTag("EnemySimple");
		
		lenghtn = closestenemy.Length;
		lenghtn1 = closestenemy1.Length;
		
		// The arrays are rebuilt on every step because the set of enemies can change between
		// steps.
		dist = new float[lenghtn];
		dist1 = new float[lenghtn1];
		
		for(int i=0; i<closestenemy.Length; i++)
		{
			dist[i] = Vector3.Distance(transform.position, closestenemy[i].transform.position);
		}
		
		for(int i=0; i<closestenemy1.Length; i++)
		{
			dist1[i] = Vector3.Distance(transform.position, closestenemy1[i].transform.position);
		}
		
		
		
			if(especial==true)
			{	
				int count_ray = 0;
				
				// There are 17 rays at 5° steps, so the fan spans 80° from targetray.forward.
				for(int i=0; i<17; i++)
				{
					Debug.DrawRay(targetray.position, dist_to_ray * raydist, Color.green);
					
					// Only the first hit is kept. The remaining rays are still drawn but are not
					// cast.
					if(count_ray==0 && Physics.Raycast(targetray.position, dist_to_ray, out rayhit, raydist, layermask))
		    		{
		    			enemytolock = rayhit.collider.gameObject;
		    			
		    			count_ray = 1;
		    		}
		    		
		    		dist_to_ray = stepAngle * dist_to_ray;
				}
				
				
				// Without a hit this step, no turning happens, even though enemytolock keeps its
				// old value.
				if(count_ray==1)
				{
					for(int i=0; i<closestenemy.Length; i++)
					{
						if(dist[i]<mindist)
						{
							// Multiplying up by deltaTime only changes its length. LookRotation
							// uses only its direction.
							Quaternion rotto = Quaternion.LookRotation(enemytolock.transform.position - transform.position, transform.up * Time.deltaTime);
							Debug.Log(enemytolock);
							// The slerp runs once for each enemy within mindist, so several close
							// enemies make the turn faster.
							transform.rotation = Quaternion.Slerp(transform.rotation, rotto, rotspeed * Time.deltaTime);
						}
					}
				
				
				// EnemySimple objects within mindist cause the same turn toward the locked target.
				for(int i=0; i<closestenemy1.Length; i++)
				{
					if(dist1[i]<mindist)
					{
						Quaternion rotto = Quaternion.LookRotation(enemytolock.transform.position - transform.position, transform.up * Time.deltaTime);
						Debug.Log(enemytolock);
						transform.rotation = Quaternion.Slerp(transform.rotation, rotto, rotspeed * Time.deltaTime);
					}
				}
				}
				
			}
	}
	
}
