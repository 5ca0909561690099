/*
 * After waiting tim seconds from Start, the coroutine sets the attached Rigidbody's velocity once,
 * to spd along the object's forward axis.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ProjectilVelocity1 : MonoBehaviour {
	public  float spd ;
	public  float tim ;
	public  virtual  void  Start (){
		StartCoroutine(Throw ());
	}
	public  virtual  IEnumerator  Throw (){
		yield return new WaitForSeconds(tim);
		GetComponent<Rigidbody>().velocity = transform.forward * spd ;
	}
}
