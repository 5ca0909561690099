using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Unscale : MonoBehaviour
{
	public GameObject refObj;
	public Vector3 refScale;
	public Vector3 myScale;
	public void Start ()
	{
		this.myScale = base.transform.localScale;
	}
	public void FixedUpdate ()
	{
		this.refScale = this.refObj.transform.localScale;
		// Any reference scale below 1 on x is treated as 1.
		if (!(this.refScale.x >= 1))
		{
			this.refScale = new Vector3(1f, 1f, 1f);
		}
		// myScale is the inverse of the clamped reference scale, so the object keeps its size.
		if (this.refScale.x >= 1)
		{
			this.myScale.x = 1 / this.refScale.x;
			this.myScale.y = 1 / this.refScale.y;
			this.myScale.z = 1 / this.refScale.z;
		}
		base.transform.localScale = this.myScale;
	}
}
