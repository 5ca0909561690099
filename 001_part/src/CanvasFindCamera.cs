/*
 * Assigns the main camera to this object's Canvas on start.
 */
using System;
using UnityEngine;

[Serializable]
public class CanvasFindCamera : MonoBehaviour
{
	public Camera cam;

	public virtual void Start()
	{
		cam = Camera.main;
		Canvas canvas = GetComponent<Canvas>();
		canvas.worldCamera = cam;
	}
}
