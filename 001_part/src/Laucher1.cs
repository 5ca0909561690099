/*
 * Fires a timed volley: after timInicial seconds it spawns Kiblast[i] at target[i] every tim
 * seconds for max shots, and pushes each shot along its target's forward axis at kiblastvelocity.
 * Kiblast, target and kb each need at least max entries, and every Kiblast prefab needs a
 * Rigidbody.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Laucher1 : MonoBehaviour
{
	public float kiblastvelocity;

	public GameObject[] Kiblast;

	public float timInicial;

	public float tim;

	public GameObject[] target = new GameObject[3];

	public int max;

	public GameObject[] kb;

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
		for (int i = 0; i < max; i++)
		{
			yield return new WaitForSeconds(tim);
			kb[i] = UnityEngine.Object.Instantiate(Kiblast[i], target[i].transform.position, target[i].transform.rotation);
			kb[i].transform.parent = base.transform;
			kb[i].GetComponent<Rigidbody>().velocity = target[i].transform.forward * kiblastvelocity;
		}
		for (int ii = 0; ii < max; ii++)
		{
			// Shots stay children of the launcher until the whole volley is out, then they are all
			// released together.
			kb[ii].transform.parent = null;
		}
	}

	public virtual void Main()
	{
	}
}
