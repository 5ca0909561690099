/*
 * Spawns Kiblast[num] at target[num] after timInicial, waiting its own gap tim[num] before each
 * shot, so tim, Kiblast and target each need at least max entries.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Laucher3 : MonoBehaviour
{
	public float kiblastvelocity;

	public GameObject[] Kiblast;

	public float timInicial;

	public float[] tim;

	public GameObject[] target = new GameObject[3];

	public int max;

	public virtual void Start()
	{
		StartCoroutine(Laucher());
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator Laucher()
	{
		yield return new WaitForSeconds(timInicial);
		for (int num = 0; num < max; num++)
		{
			// Gaps add up: timInicial 1 and tim {0.2, 1, 0.5} spawn shots at 1.2, 2.2 and 2.7
			// seconds.
			yield return new WaitForSeconds(tim[num]);
			GameObject gameObject = UnityEngine.Object.Instantiate(Kiblast[num], target[num].transform.position, target[num].transform.rotation);
		}
	}

	public virtual void Main()
	{
	}
}
