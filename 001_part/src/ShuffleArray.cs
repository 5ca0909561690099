/*
 * Shuffles lista at start and saves the result to PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class ShuffleArray : MonoBehaviour
{
	public int[] lista;					
	public int temp;

	void Start ()
	{
		Shuffle ();
	}

	public virtual void Shuffle ()
	{
		// The loop starts at 1, so lista[0] never moves and is never saved.
		for (var i = 1; i < lista.Length; i++) {
			temp = lista [i];
			var r = Random.Range (i, lista.Length);
			lista [i] = lista [r];
			lista [r] = temp;
		}

		for (var i = 1; i < lista.Length; i++)
			PlayerPrefs.SetInt ("RandomTeamCourse1Leadear" + i, lista [i]);
	}
}
