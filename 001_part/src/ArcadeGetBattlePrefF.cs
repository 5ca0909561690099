/*
 * Spawns arcade opponents through a lookup table. Start fills inimigoNumber1[1..10] from ten saved
 * keys and reads a team-size mode. The chosen spawn method then uses the saved enemy or team index
 * to pick a slot of that table, and the slot's value picks the prefab. Mode 1 spawns a single
 * enemy plus the effect at targets[0]. Modes 2 and 3 spawn from EnemyTeam2 or EnemyTeam3 at this
 * object's transform, and any other value spawns nothing.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ArcadeGetBattlePrefF : MonoBehaviour
{
	public int nivel;

	public string[] NivelName;

	public int[] batalhascompletas;

	public int StageNumber;

	public int inimigoNumber;

	public int teamNumber;

	public int OneOrTeam;

	public GameObject[] targets;

	public GameObject[] Inimigo;

	public GameObject[] EnemyTeam2;

	public GameObject[] EnemyTeam3;

	public int[] inimigoNumber1;

	public GameObject effect;

	public virtual void Start()
	{
		// Reads keys with suffixes 1 to 10, so inimigoNumber1 needs at least 11 elements; element
		// 0 keeps its inspector value.
		for (int i = 1; 11 > i; i++)
			inimigoNumber1[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("RandomTeamCourse1Leadear", i));
		OneOrTeam = PlayerPrefs.GetInt("ArcadeTeamQuant");
		if (OneOrTeam == 1)
		{
			inimigoNumber = PlayerPrefs.GetInt("ArcadeEnemy");
			StageNumber = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"));
			Spawn();
		}
		if (OneOrTeam == 2)
		{
			teamNumber = PlayerPrefs.GetInt("ArcadeTeam");
			StageNumber = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"));
			SpawnTeam2();
		}
		if (OneOrTeam == 3)
		{
			teamNumber = PlayerPrefs.GetInt("ArcadeTeam");
			StageNumber = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"));
			SpawnTeam3();
		}
	}

	public virtual void Spawn()
	{
		Instantiate(effect, targets[0].transform.position, targets[0].transform.rotation);
		// The lookup takes two steps: if ArcadeEnemy is 4 and the key ending in 4 holds 7,
		// Inimigo[7] is spawned.
		Instantiate(Inimigo[inimigoNumber1[inimigoNumber]], targets[0].transform.position, targets[0].transform.rotation);
	}

	public virtual void SpawnTeam2()
	{
		Instantiate(EnemyTeam2[inimigoNumber1[teamNumber]], transform.position, transform.rotation);
	}

	public virtual void SpawnTeam3()
	{
		Instantiate(EnemyTeam3[inimigoNumber1[teamNumber]], transform.position, transform.rotation);
	}

	public virtual void Main()
	{
	}
}
