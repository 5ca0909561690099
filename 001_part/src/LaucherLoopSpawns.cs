/*
 * Spawns the single Kiblast prefab at each of the first max targets in turn, copying each target's
 * position and rotation, after timInicial seconds and then one every tim seconds; target needs at
 * least max entries.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LaucherLoopSpawns : MonoBehaviour
{
	public float kiblastvelocity;

	public GameObject Kiblast;

	public float timInicial;

	public float tim;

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
			yield return new WaitForSeconds(tim);
			GameObject gameObject = UnityEngine.Object.Instantiate(Kiblast, target[num].transform.position, target[num].transform.rotation);
		}
	}

	public virtual void Main()
	{
	}
}
