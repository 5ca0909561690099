/*
 * On start, reads ten saved prefab indices from "RandomTeamCourse1Leadear" + i and shows on
 * Button[i] the sprite ButtonsImage at that index. Index 0 of every array is skipped.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Boo.Lang.Runtime;

[Serializable]
public class ArcadeRandTextures : MonoBehaviour
{
	public int[] inimigoNumber;
	public Sprite[] ButtonsImage;
	public Image[] Button;
	
	public virtual void Start()
	{
		rand();
	}
	
	public virtual void rand()
	{
		for (int i = 1; i < 11; i++)
		{
			inimigoNumber[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("RandomTeamCourse1Leadear", i));
		}
		for (int i = 1; i < 11; i++)
		{
			// If slot 3 was saved as 5, Button[3] shows ButtonsImage[5].
			Button[i].sprite = ButtonsImage[inimigoNumber[i]];
		}
	}
	
	public virtual void Main()
	{
	}
}
