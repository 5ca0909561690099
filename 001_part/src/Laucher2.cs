/*
 * After waiting timInicial seconds, spawns Kiblast[num] at the position and rotation of
 * target[num] once every tim seconds, for max spawns; Kiblast and target both need at least max
 * entries.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Laucher2 : MonoBehaviour
{
	public float kiblastvelocity;

	public GameObject[] Kiblast;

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
			GameObject gameObject = UnityEngine.Object.Instantiate(Kiblast[num], target[num].transform.position, target[num].transform.rotation);
		}
	}

	public virtual void Main()
	{
	}
}
