/*
 * Spawns copies of the single Kiblast prefab at target[0] through target[max-1], each matching its
 * target's position and rotation, the first after timInicial plus tim seconds and then one every
 * tim seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class cso : MonoBehaviour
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
