using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The speed-lines overlay on the scene object "ExCanvas", which every fighter finds in Start.
/// ExActive flashes it when a special fires: the lines show, then hide again after tempo
/// seconds. A new flash while one is showing starts the time again.
/// </summary>
[Serializable]
public class ExSpeedLines : MonoBehaviour
{
	public GameObject speedLines;
	public float tempo = 0.5f;
	public int flashes;

	public virtual void ExActive()
	{
		flashes++;
		speedLines.active = true;
		StartCoroutine(Esconder(flashes));
	}

	public IEnumerator Esconder(int flash)
	{
		yield return new WaitForSeconds(tempo);
		if (flash == flashes) speedLines.active = false;
	}
}
