/*
 * Loops the first blend shape of the attached SkinnedMeshRenderer, raising its weight by speed per
 * second and wrapping to 0 once it passes 100.
 */
using UnityEngine;

[System.Serializable]
public class ShapeKeys : MonoBehaviour
{
	public float sk;
	public float speed;
	
	public virtual void  FixedUpdate (){
		
		sk += Time.deltaTime * speed;
		GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, sk);
		if(sk <= 100)
		{
			
		}
		else
		{
			
			sk = 0;
		}
	}
}
