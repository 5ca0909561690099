/*
 * Makes this object follow a scene object named CameraPoint each frame, copying its position and,
 * when rot is set, its rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class wordcameraparent : MonoBehaviour
{
	public wordcameraparent()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Searches only while find is below 1; once a target is seen, find becomes 1 and no new
		// search is made.
		bool flag = find < 1 && (UnityEngine.Object)target == (UnityEngine.Object)null;
		if (flag)
		{
			target = GameObject.Find("CameraPoint").transform;
		}
		if ((bool)(UnityEngine.Object)target)
		{
			find = 1;
			base.gameObject.transform.position = target.transform.position;
			float y = base.gameObject.transform.position.y;
			Vector3 position = base.gameObject.transform.position;
			position.y = y;
			Vector3 vector = (base.gameObject.transform.position = position);
			if (rot)
			{
				// Slerp starts from the target's rotation, so with t near 0.005 at 60 fps the
				// result stays almost the target's rotation.
				base.gameObject.transform.rotation = Quaternion.Slerp(target.transform.rotation, base.transform.rotation, Time.deltaTime * 0.3f);
			}
		}
	}

	public virtual void Main()
	{
	}

	public Transform target;

	public bool rot;

	public int find;

	public GameObject world;
}
