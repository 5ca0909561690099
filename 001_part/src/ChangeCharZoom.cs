/*
 * Cycles through a fixed set of character objects and changes an orthographic camera's size.
 * activeChar activates the next or previous entry and hides the current "Player", then looks up
 * the "Player" again for the next call.
 */
using System;

using UnityEngine;

[Serializable]
public class ChangeCharZoom : MonoBehaviour
{
	
	public GameObject[] chars;
	public int charnumber;
	public float zoom;
	public Camera cam;
	public GameObject charr;
	
	public void Start()
	{
		charr=GameObject.FindGameObjectWithTag("Player");
	}

	/// <summary>
	/// Value 0 steps back and 1 steps forward, wrapping at both ends. For example, with 3 chars and
	/// charnumber 0, value 0 gives 2. Any other value changes nothing except the re-lookup.
	/// </summary>
	public void activeChar(int value)
	{
		if(value==0)
		{
			charnumber--;
			if(charnumber<0) charnumber = chars.Length - 1;
			
			chars[charnumber].active = true;charr.active = false;
		}
		
		if(value==1)
		{
			charnumber++;
			if(charnumber>=chars.Length) charnumber = 0;
			
			chars[charnumber].active = true;charr.active = false;
		}
			
		
		// FindGameObjectWithTag only returns active objects, so the object just hidden is not
		// returned here.
		charr=GameObject.FindGameObjectWithTag("Player");
	}
	
	public void Zoom(int value)
	{
		// For example, with zoom 0.5 and value -1 the size shrinks by 0.5, which gives a closer
		// view.
		cam.orthographicSize = cam.orthographicSize + zoom*value;
	}
}
