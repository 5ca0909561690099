/*
 * Reacts to trigger entry by a collider tagged tagname: spawns the optional effect at that
 * collider, using this object's rotation, and destroys this object if destroy is set.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class HitOld : MonoBehaviour
{
	public string tagname;

	public GameObject effect;

	public bool destroy;

	public virtual void OnTriggerEnter(Collider collisiorTrigger)
	{
		if (!(collisiorTrigger.tag != tagname))
		{
			if (destroy)
			{
				// Unity's bool conversion skips a missing or destroyed prefab.
				if ((bool)effect)
				{
					Object.Instantiate(effect, collisiorTrigger.transform.position, transform.rotation);
				}
				Object.Destroy(gameObject);
			}
			else if ((bool)effect)
			{
				Object.Instantiate(effect, collisiorTrigger.transform.position, transform.rotation);
			}
		}
	}
}
