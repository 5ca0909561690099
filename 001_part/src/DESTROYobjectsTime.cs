/*
 * Destroys its object after a delay set in seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class DESTROYobjectsTime : MonoBehaviour
{
	
	public float tempopradestruir;
	
	void Start()
	{
		// A zero delay is treated as one second.
		if(tempopradestruir==0) tempopradestruir=1;
		
		StartCoroutine(Tempodestroir());
	}
	
	public IEnumerator Tempodestroir()
	{
		yield return new WaitForSeconds(tempopradestruir);
		
		Destroy(this.gameObject);
	}
}
