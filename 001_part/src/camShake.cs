/*
 * Shakes this object's local position for shaketimMax seconds after Shaker sets Shake. It then
 * resets the timer and restores the position captured in Start.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class camShake : MonoBehaviour
{
	public bool Shake;

	public Vector3 originalposition;

	public float force;

	public float shakeAmount;

	public float shaketim;

	public float shaketimMax;

	public float x;

	public float y;

	public virtual void Start()
	{
		originalposition = transform.localPosition;
	}

	public virtual void FixedUpdate()
	{
		if (Shake && !(shaketim >= shaketimMax))
		{
			x = Random.Range(-1, 1);
			// Y varies within one unit of the rest height, while X is set as an absolute value
			// rather than as an offset from the rest position.
			y = Random.Range(originalposition.y - 1f, originalposition.y + 1f);
			transform.localPosition = new Vector3(x, y, originalposition.z);
			shaketim += Time.deltaTime;
		}
		if (shaketim > shaketimMax)
		{
			Shake = false;
			shaketim = 0;
		}
		if (!Shake)
		{
			transform.localPosition = originalposition;
		}
	}

	public virtual void Shaker()
	{
		Shake = true;
	}
}
