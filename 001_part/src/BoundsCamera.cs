/*
 * Moves and zooms an orthographic camera to frame a set of target objects. Update rebuilds the
 * bounds b around every target's position and sets centerpoint, and FixedUpdate then eases the
 * orthographic size from the bounds' width and smooth-damps the position toward centerpoint plus
 * offset.
 */
using System;
using UnityEngine;

[Serializable]
public class BoundsCamera : MonoBehaviour
{
	public Bounds b;
	public Vector3 offset;
	public Vector3 velocity;
	public float minzoom;
	public float maxzoom;
	public float speed;
	public Renderer rend;
	public Vector3 centerpoint;
	public GameObject[] targets;
	public Camera cam; // Camera
	public virtual void Start()
	{
		rend = (Renderer)GetComponent(typeof(Renderer));
	}

	public virtual void FixedUpdate()
	{
		zoom();
		move();
		for(int i = 0; i < ((targets == null) ? 0 : targets.Length); i++)
		{
		}
	}

	public virtual void zoom()
	{
		// Lerp clamps its factor, so a bounds width of 0 gives maxzoom and a width of 15 or more
		// gives minzoom; 7.5 lands halfway.
		float calculo = Mathf.Lerp(maxzoom, minzoom, b.size.x / 15);
		cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, calculo, Time.deltaTime * speed);
	}

	public virtual void move()
	{
		Vector3 alvo = centerpoint;
		Vector3 pontoFinal = alvo + offset;
		transform.position = Vector3.SmoothDamp(this.transform.position, pontoFinal, ref velocity, speed);
	}

	public virtual void Update()
	{
		centerpoint = b.center;
		if(((targets == null) ? 0 : targets.Length) == 1)
		{
			centerpoint = targets[0].transform.position;
		}
		b = new Bounds(targets[0].transform.position, Vector3.zero);
		for(int i = 0; i < ((targets == null) ? 0 : targets.Length); i++)
		{
			b.Encapsulate(targets[i].transform.position);
		}
	}

	public virtual void OnDrawGizmosSelected()
	{
		Vector3 center = rend.bounds.center;
		float radius = rend.bounds.extents.magnitude;
		Gizmos.color = Color.white;
		Gizmos.DrawWireCube(center, centerpoint);
	}
}
