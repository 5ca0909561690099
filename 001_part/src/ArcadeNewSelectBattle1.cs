/*
 * Follows the same selection flow as ArcadeNewSelectBattle but has no FixedUpdate hook.
 * SaveEnemyOrTeam stores the chosen index for the mode held in OneOrteam. SaveBattlePrefs then
 * saves the index, stage and mode and swaps the preview prefab at target.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ArcadeNewSelectBattle1 : MonoBehaviour
{
	public int nivel;

	public String[] NivelName;

	public int StageNumber;

	public int inimigoNumber;

	public int teamNumber;

	public int OneOrteam;

	public GameObject[] inimigos;

	public GameObject[] team;

	public GameObject Spawned;

	public GameObject target;

	public virtual void Start()
	{
		nivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
	}

	public virtual void SaveEnemyOrTeam(int value)
	{
		if (OneOrteam == 0)
			inimigoNumber = value;
		if (OneOrteam == 1)
			teamNumber = value;
	}

	/// <summary>
	/// If SaveEnemyOrTeam has not run first, the index already held in the field is saved and
	/// spawned. For stageN 2 with NivelName[nivel] equal to A, the key ArcadeModeABatalhaStage gets
	/// 2.
	/// </summary>
	public virtual void SaveBattlePrefs(int stageN)
	{
		StageNumber = stageN;
		if (OneOrteam == 0)
		{
			PlayerPrefs.SetInt("ArcadeEnemy", inimigoNumber);
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), StageNumber);
			PlayerPrefs.SetInt("ArcadeOneOrteam", OneOrteam);
			Destroy(Spawned);
			GameObject gameObject = Instantiate(inimigos[inimigoNumber], target.transform.position, target.transform.rotation);
			Spawned = gameObject;
		}
		if (OneOrteam == 1)
		{
			PlayerPrefs.SetInt("ArcadeTeam", teamNumber);
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), StageNumber);
			PlayerPrefs.SetInt("ArcadeOneOrteam", OneOrteam);
			// Spawned holds the one live preview; destroying it first keeps repeated picks from
			// stacking copies.
			Destroy(Spawned);
			GameObject gameObject2 = Instantiate(team[teamNumber], target.transform.position, target.transform.rotation);
			Spawned = gameObject2;
		}
	}

	public virtual void Main()
	{
	}
}
