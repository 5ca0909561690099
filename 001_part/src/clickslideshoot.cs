/*
 * Fires a blast from the target when a press is followed by an upward release within a timed
 * window.
 */
using System;

using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.EventSystems;

[Serializable]
public class clickslideshoot : MonoBehaviour
{
	public Vector2 clickPos;
	public Vector2 releaseclickPos;
	
	public float clickslidetime;
	public float clickslidetimecooldown;
	
	public float dist;
	
	public GameObject kiblast;
	public GameObject target;
	
	// Update is called once per frame
	void Update () {
		
		// While the window is open, a release higher than three times the press height fires a
		// blast. For example, pressing at y 100 and releasing at y 350 fires, because 350 > 300.
		if(clickslidetime > 0)
		{
			clickslidetime-= Time.deltaTime;
			
			if(releaseclickPos.y > clickPos.y*3)
			{
				KiBlast();
				
				clickslidetime = 0;
			}
		}
		
		// Clamping is needed because the decrement can overshoot below zero, and a new press is
		// accepted only at exactly zero.
		if(clickslidetime < 0) clickslidetime = 0;
		
		if(clickslidetime==0 && CrossPlatformInputManager.GetButtonDown("Fire1"))
		{
			clickPos = Input.mousePosition;
			// Resetting the release to the press point stops the previous release from firing at
			// once.
			releaseclickPos = clickPos;
			clickslidetime = clickslidetimecooldown;
		}
		
		if(CrossPlatformInputManager.GetButtonUp("Fire1"))
		{
			// The release is recorded after the check above, so it is tested on the next frame.
			releaseclickPos = Input.mousePosition;
		}
	}
	
	public void KiBlast()
	{
		Instantiate(kiblast, target.transform.position, target.transform.rotation);
	}
}
