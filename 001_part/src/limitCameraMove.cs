/*
 * Every frame, clamps the object's X and Z to the stage limits and forces Y to 0; for example, x
 * of 120 with StageLimitXMax 100 becomes 100.
 */
using System;
using UnityEngine;

[Serializable]
public class limitCameraMove : MonoBehaviour
{
	public float StageLimitXMin;

	public float StageLimitXMax;

	public float StageLimitZMin;

	public float StageLimitZMax;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		base.transform.position = new Vector3(Mathf.Clamp(base.transform.position.x, StageLimitXMin, StageLimitXMax), 0f, Mathf.Clamp(base.transform.position.z, StageLimitZMin, StageLimitZMax));
	}

	public virtual void Main()
	{
	}
}
