/*
 * Shows the saved arcade lives as three hearts. Hearts[1] to Hearts[3] get heartimg[1] for each
 * remaining life and heartimg[0] for the rest, so a value of 2 fills the first two. Hearts[0] is
 * never set, and a value outside 0 to 3 leaves all sprites unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ArcadeLifes : MonoBehaviour
{
	public int arcadeLife;

	public Image[] Hearts;

	public Sprite[] heartimg;

	public virtual void Start()
	{
		arcadeLife = PlayerPrefs.GetInt("ArcadeLife");
		if (arcadeLife == 3)
		{
			Hearts[1].sprite = heartimg[1];
			Hearts[2].sprite = heartimg[1];
			Hearts[3].sprite = heartimg[1];
		}
		if (arcadeLife == 2)
		{
			Hearts[1].sprite = heartimg[1];
			Hearts[2].sprite = heartimg[1];
			Hearts[3].sprite = heartimg[0];
		}
		if (arcadeLife == 1)
		{
			Hearts[1].sprite = heartimg[1];
			Hearts[2].sprite = heartimg[0];
			Hearts[3].sprite = heartimg[0];
		}
		if (arcadeLife == 0)
		{
			Hearts[1].sprite = heartimg[0];
			Hearts[2].sprite = heartimg[0];
			Hearts[3].sprite = heartimg[0];
		}
	}

	public virtual void Main()
	{
	}
}
