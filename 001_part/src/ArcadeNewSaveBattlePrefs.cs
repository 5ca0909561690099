/*
 * Shows a button for each unfinished stage of the current course. Start loads the course index and
 * the completion flags of stages 1 onward. It then activates battlestagebutton1[i] when the flag
 * is 0 and hides it when the flag is 1. Any other flag value leaves the button as placed in the
 * scene, and index 0 is skipped.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ArcadeNewSaveBattlePrefs : MonoBehaviour
{
	public int nivel;

	public string[] NivelName;

	public int[] batalhascompletas;

	public GameObject[] battlestagebutton1;

	public GameObject[] battlestagebutton2;

	public GameObject[] battlestagebutton3;

	public int StageNumber;

	public int[] StageNumberComplete;

	public virtual void Start()
	{
		nivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
		StageNumber = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"));
		// battlestagebutton1 must be at least as long as StageNumberComplete, since both arrays
		// share the index i.
		for (int i = 1; Extensions.get_length(StageNumberComplete) > i; i++)
		{
			StageNumberComplete[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), i), "Complete"));
			if (StageNumberComplete[i] == 0)
				battlestagebutton1[i].active = true;
			if (StageNumberComplete[i] == 1)
				battlestagebutton1[i].active = false;
		}
	}

	public virtual void Main()
	{
	}
}
