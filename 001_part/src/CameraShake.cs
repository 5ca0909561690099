/*
 * While shake is set, moves the camera to random local positions within shakeamount of the
 * position captured in Start, and puts it back there once shakeduration is zero or less.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class CameraShake : MonoBehaviour
{
	public Transform cam;

	public bool shake;

	public float shakeduration;

	public float shakeamount;

	public Vector3 originalpos;

	public virtual void Start()
	{
		if (cam == null)
		{
			cam = GetComponent<Transform>();
		}
		originalpos = cam.localPosition;
	}

	public virtual void Update()
	{
		if (shake)
		{
			if (shakeduration > 0)
			{
				cam.localPosition = originalpos + Random.insideUnitSphere * shakeamount;
			}
			else
			{
				shakeduration = 0;
				cam.localPosition = originalpos;
			}
		}
	}
}
