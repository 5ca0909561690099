/*
 * Leaves a frozen copy of Body at this object's pose at a fixed interval, and removes the previous
 * copy 0.3 s after the new one appears.
 */
using UnityEngine;

[System.Serializable]
public class AfterImage : MonoBehaviour
{
	public UnityEngine.GameObject Body;
	public Material BodyNewMat;
	
	public GameObject obj;
	public bool control = false;
	//Tempo de cada Shader
	public float timer;
	public float timercooldown;
	public void Update()
	{
		if(timer > 0)
		{
			timer -= Time.deltaTime;
		}
		// The reset and the spawn happen in the same frame. For example, with timercooldown 0.5,
		// timer counts down from 0.5, drops below zero, is set back to 0.5, and the equality check
		// below then fires.
		if(timer < 0)
		{
			timer = timercooldown;
		}
		if(timer == timercooldown)
		{
			if(obj) Destroy(obj, 0.3f);
			GameObject CloneTemp = (GameObject)Instantiate(Body, transform.position, transform.rotation);
			obj = CloneTemp; 
			// The clone is made from Body, so its Animator, driver and AfterImage are disabled to
			// freeze the pose and stop the clone from spawning copies of its own.
			CloneTemp.GetComponent<Animator>().enabled = false;
			
			CloneTemp.GetComponent<A17PlayerAnimatorNew>().enabled = false;

			CloneTemp.GetComponent<AfterImage>().enabled = false;
			CloneTemp.GetComponent<AfterImageChangeMat>().enabled = true;	
		}
	}
}
