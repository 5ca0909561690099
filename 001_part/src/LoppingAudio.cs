/*
 * Plays audioc loops times, starting it again every tim seconds; loops 0 plays nothing, and loops
 * 3 with tim 2 starts plays at 0, 2 and 4 seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LoppingAudio : MonoBehaviour
{
	public int loops;

	public float tim;

	public AudioSource audioc;

	public virtual IEnumerator Start()
	{
		for (int i = 0; i < loops; i++)
		{
			audioc.Play();
			yield return new WaitForSeconds(tim);
		}
	}

	public virtual void Main()
	{
	}
}
