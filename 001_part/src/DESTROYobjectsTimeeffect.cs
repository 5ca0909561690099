/*
 * After a delay, spawns an effect at the object's position and rotation, then destroys the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class DESTROYobjectsTimeeffect : MonoBehaviour
{
	
	public float tempopradestruir;
	
	public GameObject effect;
	
	void Start()
	{
		// A zero delay becomes one second, as in DESTROYobjectsTime.
		if(tempopradestruir==0) tempopradestruir=1;
		
		StartCoroutine(Tempodestroir());
	}
	
	public IEnumerator Tempodestroir()
	{
		yield return new WaitForSeconds(tempopradestruir);
		
		// The effect is spawned before Destroy, while the transform is still valid.
		Instantiate(effect, transform.position, transform.rotation);
		Destroy(this.gameObject);
	}
}
