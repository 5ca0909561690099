/*
 * Writes the selected enemy or team, the stage and the mode to PlayerPrefs, then loads the
 * "ArcadeBattle" scene. nivel is not read from PlayerPrefs here, so the key uses its serialized
 * value, and no preview is spawned.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;

[Serializable]
public class ArcadeSaveBattlePref1 : MonoBehaviour
{
	public int nivel;
	public int[] batalhascompletas;
	public string[] NivelName;
	public int StageNumber=0;
	public int inimigoNumber=0;
	public int teamNumber=0;
	public int OneOrteam=0;
	
	public virtual void SelectBattle()
	{
		if (OneOrteam == 0)
		{
			PlayerPrefs.SetInt("ArcadeEnemy", inimigoNumber);
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), StageNumber);
			PlayerPrefs.SetInt("ArcadeOneOrteam", OneOrteam);
		}
		if (OneOrteam == 1)
		{
			PlayerPrefs.SetInt("ArcadeTeam", teamNumber);
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), StageNumber);
			PlayerPrefs.SetInt("ArcadeOneOrteam", OneOrteam);
		}
		// The scene loads even when OneOrteam is neither 0 nor 1, in which case nothing was saved
		// first.
		Application.LoadLevel("ArcadeBattle");
	}
	
	public virtual void Main()
	{
	}
}
