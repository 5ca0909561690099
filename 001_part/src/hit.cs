/*
 * On trigger entry, spawns the optional effect at the entering collider with this object's
 * rotation, and destroys this object if destroy is set.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class hit : MonoBehaviour
{
	public string tagname;

	public GameObject effect;

	public bool destroy;

	public virtual void OnTriggerEnter(Collider collisiorTrigger)
	{
		if (collisiorTrigger.tag == tagname)
		{
			if (destroy)
			{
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
		// Lets an instance whose tagname is "Enemy" also react to "EnemySimple" colliders; this
		// test and the one above can't both pass, since a collider has one tag.
		if (!(tagname != "Enemy") && !(collisiorTrigger.tag != "EnemySimple"))
		{
			if (destroy)
			{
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
