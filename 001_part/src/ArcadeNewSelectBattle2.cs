/*
 * Holds a pending arcade battle choice, either a single enemy index or a team index depending on
 * OneOrteam, then saves it to PlayerPrefs and swaps a preview object at target. Start reads the
 * course level, which later picks the NivelName entry used in the per-level stage key.
 * SaveEnemyOrTeam must run before SaveBattlePrefs, which reads the index it stored.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class ArcadeNewSelectBattle2 : MonoBehaviour
{
	public int nivel;
	public string[] NivelName;
	public int StageNumber=0;
	public int inimigoNumber=0;
	public int teamNumber=0;
	public int OneOrteam=0;
	public GameObject[] inimigos;
	public GameObject[] team;
	public GameObject Spawned;
	public GameObject target;
	
	public virtual void Start()
	{
		nivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
	}
	
	public virtual void FixedUpdate()
	{
	}
	
	/// <summary>
	/// Only 0 and 1 are handled; any other OneOrteam value leaves both indices unchanged.
	/// </summary>
	public virtual void SaveEnemyOrTeam(int value)
	{
		if (OneOrteam == 0)
		{
			inimigoNumber = value;
		}
		if (OneOrteam == 1)
		{
			teamNumber = value;
		}
	}
	
	public virtual void SaveBattlePrefs(int stageN)
	{
		StageNumber = stageN;
		if (OneOrteam == 0)
		{
			PlayerPrefs.SetInt("ArcadeEnemy", inimigoNumber);
			// Key is "ArcadeMode" + NivelName[nivel] + "BatalhaStage"; for a level name X it is
			// "ArcadeModeXBatalhaStage".
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), StageNumber);
			PlayerPrefs.SetInt("ArcadeOneOrteam", OneOrteam);
			// The old preview is destroyed before the new prefab is placed at target's position
			// and rotation, so one preview stays at a time.
			UnityEngine.Object.Destroy(Spawned);
			GameObject spawnedEnemy = (GameObject) UnityEngine.Object.Instantiate(inimigos[inimigoNumber], target.transform.position, target.transform.rotation);
			Spawned = spawnedEnemy;
		}
		if (OneOrteam == 1)
		{
			PlayerPrefs.SetInt("ArcadeTeam", teamNumber);
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), StageNumber);
			PlayerPrefs.SetInt("ArcadeOneOrteam", OneOrteam);
			UnityEngine.Object.Destroy(Spawned);
			GameObject spawnedTeam = (GameObject) UnityEngine.Object.Instantiate(team[teamNumber], target.transform.position, target.transform.rotation);
			Spawned = spawnedTeam;
		}
	}
	
	public virtual void Main()
	{
	}
}
