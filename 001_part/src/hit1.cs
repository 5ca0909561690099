/*
 * When destroy is set and a collider tagged tagname enters the trigger, spawns the optional effect
 * at this object's own position, then destroys this object.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class hit1 : MonoBehaviour
{
	public string tagname;

	public GameObject effect;

	public bool destroy;

	public virtual void OnTriggerEnter(Collider collisiorTrigger)
	{
		if (!(collisiorTrigger.tag != tagname) && destroy)
		{
			if ((bool)effect)
			{
				Object.Instantiate(effect, transform.position, transform.rotation);
			}
			Object.Destroy(gameObject);
		}
	}
}
