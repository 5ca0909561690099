/*
 * Enabling the component starts a timed swap: the release effect shows for two seconds, each
 * desactiveObjects entry is hidden and its activeObjects partner shown, and when time runs out the
 * pairs are restored and the component disables itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public  class TransformationControl : MonoBehaviour 
{
	public bool control;
	public GameObject releaseEffect;
	public GameObject[] activeObjects;
	public GameObject[] desactiveObjects;
	public float TransformTime;
	public virtual void OnEnable()
	{
		StartCoroutine(ActiveRelease());
	}
	public virtual IEnumerator ActiveRelease()
	{
		TransformTime = 10;
		control = true;
		releaseEffect.active = true;
		yield return new WaitForSeconds(2);
		releaseEffect.active = false;
	}
	public virtual void Update()
	{
		if(control){
			
         	if (!(TransformTime <= 0))
         	{
         		// Halving deltaTime makes the 10 set in ActiveRelease last about 20 seconds.
         		TransformTime -= Time.deltaTime/2;
         		// activeObjects is indexed by desactiveObjects' length, so it needs at least as
         		// many entries.
         		for (int _i = 0; _i < desactiveObjects.Length; _i++) {
         			desactiveObjects[_i].active = false;
         			activeObjects[_i].active = true;
         		}
         	}
            if (!(TransformTime >= 0))
            {
         		TransformTime = 0;
         		for (int _j = 0; _j < desactiveObjects.Length; _j++) {
 					desactiveObjects[_j].active = true;
 					activeObjects[_j].active = false;
 					this.GetComponent<TransformationControl>().enabled = false;
         		}				
            } 
		}  
	}
	public virtual void Main()
	{
    }
}
