/*
 * Each frame, shows or hides an effect object depending on whether a ray from targetray hits the
 * masked layers within raydist.
 */
using System;

using UnityEngine;

[Serializable]
public class checkground : MonoBehaviour
{
	
	public float raydist;
	public Transform targetray;
	public LayerMask layermask;
	public GameObject effect;
	
	// Update is called once per frame
	void Update () {
		
		RaycastHit rayhit;
		
		// The ray is drawn only in the editor's Scene view. It serves as a visual check of its
		// length and direction.
		Debug.DrawRay(targetray.position, targetray.forward * raydist, Color.green);
		
    	if(Physics.Raycast(targetray.position, targetray.forward, out rayhit, raydist, layermask))
    	{
    		effect.SetActive(true);
    	}
    	
    	else
    	{
    		effect.SetActive(false);
    	}
		
	}
}
