/*
 * Start reads the course level and the saved current stage for that level. For each stage from 1
 * upward, it loads the completion flag and sets the matching battlestagebutton1 entry active at 0
 * and inactive at 1. FixedUpdate rereads the level every physics step, but flags and buttons are
 * loaded only once in Start.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class ArcadeSaveBattlePref : MonoBehaviour
{
	public int nivel;
	public int[] batalhascompletas;
	public string[] NivelName;
	public GameObject[] battlestagebutton1;
	public GameObject[] battlestagebutton2;
	public GameObject[] battlestagebutton3;
	public int inimigoNumber=0;
	public int teamNumber=0;  
	public int StageNumber=0;
	public int[] NormalStageNumberComplete;
	public int[] HardStageNumberComplete;
	public int[] SuperStageNumberComplete;
	
	public virtual void Start()
	{
		nivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
		StageNumber = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"));
		// battlestagebutton1 must be at least as long as NormalStageNumberComplete; a flag other
		// than 0 or 1 leaves the button as it was.
		for (int i = 1; i < NormalStageNumberComplete.Length; i++)
		{
			NormalStageNumberComplete[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), i), "Complete"));
			if (NormalStageNumberComplete[i] == 0)
			{
				battlestagebutton1[i].active = true;
			}
			if (NormalStageNumberComplete[i] == 1)
			{
				battlestagebutton1[i].active = false;
			}
		}
	}
	
	public virtual void FixedUpdate()
	{
		nivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
	}
	
	public virtual void Main()
	{
	}
}
