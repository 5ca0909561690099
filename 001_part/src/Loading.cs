/*
 * Waits tim seconds after the scene starts, then loads the scene whose build index is level.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Loading : MonoBehaviour
{
	public float tim;

	public int level;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(tim);
		Application.LoadLevel(level);
	}

	public virtual void Main()
	{
	}
}
