/*
 * Each frame, casts a ray along targetray's forward direction through the layer mask and, on a
 * hit, gives this object's particle renderer the material of the renderer it struck.
 */
using UnityEngine;
using System;

[Serializable]
public class gettexture : MonoBehaviour
{
	public float raydist;

	public Transform targetray;

	public Material mat;

	public LayerMask layermask;

	public ParticleSystem psa;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		var hit = default(RaycastHit);
		Debug.DrawRay (targetray.position, targetray.forward * raydist, Color.green);
		if (Physics.Raycast (targetray.position, targetray.forward, out hit, raydist, layermask)) {
			print ("aaaaaaaaaaaaassssssssssss");
			var rend = hit.transform.gameObject.GetComponent<Renderer> ();
			// Objects hit without a Renderer leave the current material unchanged.
			if (rend != null) {
				mat = rend.material;
				gameObject.GetComponent<ParticleSystemRenderer> ().material = mat;
			}
		}
	}
}
