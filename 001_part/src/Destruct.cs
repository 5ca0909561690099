/*
 * On any trigger entry, spawns the effect and destroys this object.
 */
using System;

using UnityEngine;

[Serializable]
public class Destruct : MonoBehaviour
{
	
	public GameObject effect;
	public GameObject target;
	
	public void OnTriggerEnter(Collider colisorTrigger)
	{
		if(colisorTrigger)
		{
			
			// The spawn point is the target's position if one is assigned, otherwise this object's
			// position. In both cases the rotation is the effect prefab's own.
			if(target) Instantiate(effect, target.transform.position, effect.transform.rotation);
			
			if(!target) Instantiate(effect, transform.position, effect.transform.rotation);
			Destroy(this.gameObject);
		}
	}
}
