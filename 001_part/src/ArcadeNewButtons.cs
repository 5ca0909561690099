/*
 * Drives the course menu buttons. Start loads each stage's completion flag, and FixedUpdate keeps
 * re-reading the selected stage that ArcadeNewSelectBattle saves. Play starts the battle scene
 * only for a chosen stage that is not yet complete.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityScript.Lang;

[Serializable]
public class ArcadeNewButtons : MonoBehaviour
{
	public int nivel;

	public String[] NivelName;

	public int StageNumber;

	public int[] StageNumberComplete;

	public GameObject transitionnuvem;

	public virtual void Start()
	{
		nivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
		// With NivelName[nivel] equal to A, slot 3 reads ArcadeModeABatalhaStage3Complete; slot 0
		// is never loaded.
		for (int i = 1; Extensions.get_length(StageNumberComplete) > i; i++)
			StageNumberComplete[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"), i), "Complete"));
	}

	public virtual void FixedUpdate()
	{
		StageNumber = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ArcadeMode", NivelName[nivel]), "BatalhaStage"));
	}

	public virtual void Back(int level)
	{
		Application.LoadLevel(level);
	}

	public virtual void Play(int level)
	{
		// A stage of 0 means no stage has been picked, and a flag of 1 marks a finished stage; in
		// either case the press is ignored.
		if (StageNumberComplete[StageNumber] == 0 && StageNumber != 0)
		{
			transitionnuvem.active = true;
			SceneManager.LoadSceneAsync(level);
		}
	}

	public virtual void Main()
	{
	}
}
