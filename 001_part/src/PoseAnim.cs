/*
 * Loops the named clip at the set speed, reapplying the speed and the cross-fade every physics
 * step.
 */
using UnityEngine;

[System.Serializable]
public class PoseAnim : MonoBehaviour
{
	public Animation anim;
	public string animName;
	public float speed;
	
	void Start ()
	{
		anim = GetComponent<Animation> ();
	}
	
	void FixedUpdate ()
	{
		anim ["" + animName + ""].speed = speed;
		anim.CrossFade (animName);
	}
}
