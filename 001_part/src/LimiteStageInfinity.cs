/*
 * Wraps the object around a rectangular stage on the XZ plane. Reaching or passing a limit on X or
 * Z teleports it to the opposite side, at plus or minus movepoint on that axis, and leaves the
 * other axes unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class LimiteStageInfinity : MonoBehaviour
{
	public float StageLimitXMin;

	public float StageLimitXMax;

	public float StageLimitZMin;

	public float StageLimitZMax;

	public Vector3 myTransform;

	public float movepoint;

	public virtual void Start()
	{
		myTransform = base.transform.position;
	}

	public virtual void Update()
	{
		// The tests read this snapshot, not the live position, so a wrap written by one test does
		// not feed the opposite test in the same frame; for example, with XMax 50 and movepoint
		// 48, x of 50 becomes -48.
		myTransform.x = base.transform.position.x;
		myTransform.z = base.transform.position.z;
		if (!(myTransform.x < StageLimitXMax))
		{
			Vector3 position = base.transform.position;
			position.x = 0f - movepoint;
			base.transform.position = position;
		}
		if (!(myTransform.x > StageLimitXMin))
		{
			Vector3 position = base.transform.position;
			position.x = movepoint;
			base.transform.position = position;
		}
		if (!(myTransform.z < StageLimitZMax))
		{
			Vector3 position = base.transform.position;
			position.z = 0f - movepoint;
			base.transform.position = position;
		}
		if (!(myTransform.z > StageLimitZMin))
		{
			Vector3 position = base.transform.position;
			position.z = movepoint;
			base.transform.position = position;
		}
	}

	public virtual void Main()
	{
	}
}
