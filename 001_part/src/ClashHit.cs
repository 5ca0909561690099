/*
 * When a collider with the configured tag enters this trigger, and destroy is set, spawns the
 * optional effect and removes this object.
 */
using System;

using UnityEngine;

[Serializable]
public class ClashHit : MonoBehaviour
{
	
	public string tagname;
	
	public GameObject effect;
	
	public bool destroy;
	
	public void OnTriggerEnter (Collider collisiorTrigger)
	{
		int count = 0;
		
		if(count==0)
		{
			if(collisiorTrigger.tag==tagname)
			{
		
				// With destroy off, a matching hit does nothing.
				if(destroy)
				{
					if(effect!=null) Instantiate (effect, transform.position, transform.rotation);
					Destroy(this.gameObject);
				}
					count++;
					return;
			}
			
		}
		
	}
}
