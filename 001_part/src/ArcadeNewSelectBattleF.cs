/*
 * Restores and saves the battle chosen on an arcade course with up to three team slots. Start
 * loads ten randomized prefab indices and the per-stage completion flags, then reads the saved
 * selection for the current level. A completed stage resets that saved selection to 0, while an
 * uncompleted nonzero one spawns its preview. SaveEnemyOrTeam and SaveBattlePrefs use TeamQuant to
 * pick the slot. The chosen index is a slot number, and inimigoNumber maps it to a prefab in
 * team1, team2 or team3.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class ArcadeNewSelectBattleF : MonoBehaviour
{
	public int nivel;
	public int[] inimigoNumber;
	public string[] NivelName;
	public int StageNumber;
	public int teamNumber1=0;
	public int teamNumber2=0;
	public int teamNumber3=0;
	public int TeamQuant;
	public int[] StageNumberComplete;
	public GameObject[] team1;
	public GameObject[] team2;
	public GameObject[] team3;
	public GameObject Spawned;
	public GameObject target;
	
	public virtual void Start()
	{
		nivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
		// Fills slots 1 to 10 only, so inimigoNumber needs at least 11 entries, and entry 0 keeps
		// its inspector value.
		for (int i = 1; i < 11; i++)
		{
			inimigoNumber[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("RandomTeamCourse1Leadear", i));
		}
		// Index 0 is skipped; for stage 2 the key is "ArcadeMode" + NivelName[nivel] +
		// "BatalhaStage2Complete".
		for (int i = 1; i < StageNumberComplete.Length; i++)
		{
			StageNumberComplete[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), i), "Complete"));
		}
		// Level 1 reads "ArcadeEnemy", and levels 2 and 3 both read "ArcadeTeam", matching what
		// SaveBattlePrefs writes for TeamQuant 1, 2 and 3.
		if (nivel==1)
		{
			teamNumber1 = PlayerPrefs.GetInt("ArcadeEnemy");
		}
		if (nivel==2)
		{
			teamNumber2 = PlayerPrefs.GetInt("ArcadeTeam");
		}
		if (nivel==3)
		{
			teamNumber3 = PlayerPrefs.GetInt("ArcadeTeam");
		}
		if (nivel==1 && StageNumberComplete[teamNumber1] == 1)
		{
			PlayerPrefs.SetInt("ArcadeEnemy", 0);
		}
		if (nivel==2 && StageNumberComplete[teamNumber2] == 1)
		{
			PlayerPrefs.SetInt("ArcadeTeam", 0);
		}
		if (nivel==3 && StageNumberComplete[teamNumber3] == 1)
		{
			PlayerPrefs.SetInt("ArcadeTeam", 0);
		}
		else if (nivel==1 && StageNumberComplete[teamNumber1] == 0 && teamNumber1 != 0)
		{
			// Two lookups: with teamNumber1 = 4 and inimigoNumber[4] = 7, the prefab is team1[7].
			GameObject spawnedTeam1 = (GameObject) UnityEngine.Object.Instantiate(team1[inimigoNumber[teamNumber1]], target.transform.position, target.transform.rotation);
			Spawned = spawnedTeam1;
		}
		else if (nivel==2 && StageNumberComplete[teamNumber2] == 0 && teamNumber2 != 0)
		{
			GameObject spawnedTeam2 = (GameObject) UnityEngine.Object.Instantiate(team2[inimigoNumber[teamNumber2]], target.transform.position, target.transform.rotation);
			Spawned = spawnedTeam2;
		}
		else if (nivel==3 && StageNumberComplete[teamNumber3] == 0 && teamNumber3 != 0)
		{
			GameObject spawnedTeam3 = (GameObject) UnityEngine.Object.Instantiate(team3[inimigoNumber[teamNumber3]], target.transform.position, target.transform.rotation);
			Spawned = spawnedTeam3;
		}
	}
	
	public virtual void FixedUpdate()
	{
	}
	
	/// <summary>
	/// TeamQuant 1, 2 or 3 picks which slot field takes value; other values are ignored.
	/// </summary>
	public virtual void SaveEnemyOrTeam(int value)
	{
		if (TeamQuant == 1)
		{
			teamNumber1 = value;
		}
		else if (TeamQuant == 2)
		{
			teamNumber2 = value;
		}
		else if (TeamQuant == 3)
		{
			teamNumber3 = value;
		}
	}
	
	public virtual void SaveBattlePrefs(int stageN)
	{
		StageNumber = stageN;
		if (TeamQuant == 1)
		{
			PlayerPrefs.SetInt("ArcadeEnemy", teamNumber1);
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), StageNumber);
			PlayerPrefs.SetInt("ArcadeTeamQuant", TeamQuant);
			UnityEngine.Object.Destroy(Spawned);
			// Relies on inimigoNumber having been loaded in Start.
			GameObject spawnedTeam1 = (GameObject) UnityEngine.Object.Instantiate(team1[inimigoNumber[teamNumber1]], target.transform.position, target.transform.rotation);
			Spawned = spawnedTeam1;
		}
		else if (TeamQuant == 2)
		{
			PlayerPrefs.SetInt("ArcadeTeam", teamNumber2);
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), StageNumber);
			PlayerPrefs.SetInt("ArcadeTeamQuant", TeamQuant);
			UnityEngine.Object.Destroy(Spawned);
			GameObject spawnedTeam2 = (GameObject) UnityEngine.Object.Instantiate(team2[inimigoNumber[teamNumber2]], target.transform.position, target.transform.rotation);
			Spawned = spawnedTeam2;
		}
		else if (TeamQuant == 3)
		{
			PlayerPrefs.SetInt("ArcadeTeam", teamNumber3);
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), StageNumber);
			PlayerPrefs.SetInt("ArcadeTeamQuant", TeamQuant);
			UnityEngine.Object.Destroy(Spawned);
			GameObject spawnedTeam3 = (GameObject) UnityEngine.Object.Instantiate(team3[inimigoNumber[teamNumber3]], target.transform.position, target.transform.rotation);
			Spawned = spawnedTeam3;
		}
	}
	
	public virtual void Main()
	{
	}
}
