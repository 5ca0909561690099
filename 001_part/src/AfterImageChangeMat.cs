/*
 * When the copy starts, it hides each object in dasactivob and gives every renderer in Body the
 * BodyNewMat material.
 */
using UnityEngine;

[System.Serializable]
public class AfterImageChangeMat : MonoBehaviour
{
public GameObject[]  Body;
public Material BodyNewMat;
public GameObject[]  dasactivob;


	public void  Start ()
	{
		//Desativa os Objetos extras no corpo
		for(int i = 0; i < dasactivob.Length; i++)
		{
			dasactivob[i].active = false;
		}
		for(int i = 0; i < Body.Length; i++)
		{
			Body[i].GetComponent<Renderer>().material = BodyNewMat;
		}
	}
}
