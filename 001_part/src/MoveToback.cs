using System;
using UnityEngine;

/// <summary>
/// Knockback on a fighter hit by a punch: the attacker's hit sets movetoback (seconds); while it
/// is above 0 the object is pushed backward at movetobackforce and the time runs down.
/// </summary>
[Serializable]
public class MoveToback : MonoBehaviour
{
	public float movetoback;
	public float movetobackforce;

	public virtual void FixedUpdate()
	{
		if (movetoback > 0)
		{
			movetoback -= Time.deltaTime;
			transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
		}

		if (movetoback < 0) movetoback = 0;
	}
}
