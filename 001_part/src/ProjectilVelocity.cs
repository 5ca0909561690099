/*
 * Each physics step, a 20-unit downward ray on the WorldGround layer snaps the object to any
 * ground it hits, aligning its up axis with the surface normal 0.2 units above the hit point. It
 * then moves forward at spd units per second, or, with stopimp set, only while the stopimpulse
 * countdown stays above zero.
 */
using UnityEngine;
[System.Serializable]
public class ProjectilVelocity : MonoBehaviour {
	public  float spd ;
	public  Quaternion smoothTilt ;
	public  float stopimpulse ;
	public  bool stopimp ;
	public  virtual  void  Start (){
	}
	public  virtual  void  FixedUpdate (){
		RaycastHit hit ;
		Debug.DrawRay(transform.position,-(transform.up)*20,Color.green);
		if(Physics.Raycast(transform.position,-(transform.up), out hit,20,1 << LayerMask.NameToLayer("WorldGround") )){
			float distanceToGround = hit.distance ;
			Quaternion targetRotation = Quaternion.FromToRotation (transform.up, hit.normal) * transform.rotation;
			// A factor of 1 makes Slerp return targetRotation outright, so the alignment is
			// instant rather than smoothed.
			transform.rotation = Quaternion.Slerp(transform.rotation,targetRotation, 1);
			transform.position =  hit.point+hit.normal* 0.2f;
		}
		if(stopimp){
		if(stopimpulse>0){
			stopimpulse -= Time.deltaTime ;
			transform.position = transform.position + transform.forward * Time.deltaTime * spd ;
		} }
		if(!stopimp){
			transform.position = transform.position + transform.forward * Time.deltaTime * spd ;
		}
	}
}
