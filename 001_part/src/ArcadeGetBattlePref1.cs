/*
 * Spawns the enemy for an arcade battle from choices saved in PlayerPrefs. Start reads the mode
 * key, then the enemy or team index, and instantiates the matching prefab at this object's
 * position and rotation. Mode 0 spawns one enemy from Inimigo and mode 1 a team from EnemyTeam;
 * any other stored value spawns nothing.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ArcadeGetBattlePref1 : MonoBehaviour
{
	public int nivel;

	public string[] NivelName;

	public int[] batalhascompletas;

	public int StageNumber;

	public int inimigoNumber;

	public int teamNumber;

	public int OneOrTeam;

	public GameObject[] Inimigo;

	public GameObject[] EnemyTeam;

	public virtual void Start()
	{
		OneOrTeam = PlayerPrefs.GetInt("ArcadeOneOrteam");
		if (OneOrTeam == 0)
		{
			inimigoNumber = PlayerPrefs.GetInt("ArcadeEnemy");
			// nivel is not loaded from PlayerPrefs here, so the stage key is built from the
			// NivelName entry chosen by nivel's inspector value.
			StageNumber = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"));
			Spawn();
		}
		if (OneOrTeam == 1)
		{
			teamNumber = PlayerPrefs.GetInt("ArcadeTeam");
			StageNumber = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"));
			SpawnTeam();
		}
	}

	public virtual void Spawn()
	{
		Instantiate(Inimigo[inimigoNumber], transform.position, transform.rotation);
	}

	public virtual void SpawnTeam()
	{
		Instantiate(EnemyTeam[teamNumber], transform.position, transform.rotation);
	}

	public virtual void Main()
	{
	}
}
