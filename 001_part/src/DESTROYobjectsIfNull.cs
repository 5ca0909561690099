/*
 * Destroys its own object once the referenced object is gone.
 */
using System;

using UnityEngine;

[Serializable]
public class DESTROYobjectsIfNull : MonoBehaviour
{
	public GameObject ifnull;
	
	void FixedUpdate () {
		
		// Unity's == null is also true for a destroyed object.
		if(ifnull==null) Destroy(this.gameObject);
	}
}
