/*
 * Lets the player pick an opponent and a stage. A UI call to SaveEnemyOrTeam records the index for
 * the current mode. SaveBattlePrefs then writes the index, stage and mode to PlayerPrefs and
 * replaces the preview at target with the matching prefab. ArcadeGetBattlePref1 reads ArcadeEnemy,
 * ArcadeTeam and ArcadeOneOrteam, and ArcadeNewButtons reads the stage key.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ArcadeNewSelectBattle : MonoBehaviour
{
	public int nivel;

	public String[] NivelName;

	public int StageNumber;

	public int inimigoNumber;

	public int teamNumber;

	/// <summary>
	/// Set outside this code: 0 selects single enemies and 1 selects teams; any other value makes
	/// both save methods do nothing.
	/// </summary>
	public int OneOrteam;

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

	public virtual void SaveEnemyOrTeam(int value)
	{
		if (OneOrteam == 0)
			inimigoNumber = value;
		if (OneOrteam == 1)
			teamNumber = value;
	}

	public virtual void SaveBattlePrefs(int stageN)
	{
		StageNumber = stageN;
		if (OneOrteam == 0)
		{
			PlayerPrefs.SetInt("ArcadeEnemy", inimigoNumber);
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), StageNumber);
			PlayerPrefs.SetInt("ArcadeOneOrteam", OneOrteam);
			// Removes the previous preview before spawning the new one, so only one stays on
			// screen.
			Destroy(Spawned);
			GameObject gameObject = Instantiate(inimigos[inimigoNumber], target.transform.position, target.transform.rotation);
			Spawned = gameObject;
		}
		if (OneOrteam == 1)
		{
			PlayerPrefs.SetInt("ArcadeTeam", teamNumber);
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), StageNumber);
			PlayerPrefs.SetInt("ArcadeOneOrteam", OneOrteam);
			Destroy(Spawned);
			GameObject gameObject2 = Instantiate(team[teamNumber], target.transform.position, target.transform.rotation);
			Spawned = gameObject2;
		}
	}

	public virtual void Main()
	{
	}
}
