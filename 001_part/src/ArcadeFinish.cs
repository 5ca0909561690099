/*
 * Runs the end of an arcade battle stage. A coroutine Start loads lives, power and per-stage
 * completion flags from PlayerPrefs, and after one second FixedUpdate begins polling for the
 * Player and for objects tagged Enemy. A missing player starts FinishLosse and an empty enemy list
 * starts Finish. Both share the finish flag, so only the first outcome to run writes results and
 * changes scene. While enemies drop, EnemyDown briefly shows activeobjects[2].
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using UnityEngine.UI;

using Random = UnityEngine.Random;

[Serializable]
public class ArcadeFinish : MonoBehaviour
{


	public bool control;
	public int Power;
	public GameObject[] cameras;
	public GameObject[] inimigos;
	public GameObject[] cinemachinecams;
	public bool finish;
	public GameObject[] desactiveobjects;
	public GameObject[] activeobjects;
	public int nivel;
	public string[] NivelName;
	public int StageNumber;
	public int[] NormalStageNumberComplete;
	public int[] tridowns;
	public GameObject Player;
	public int arcadeLife;
	public int call;
	public int call2;
	public int AllMissionsComplete;


	public virtual IEnumerator Start()
{
	arcadeLife = PlayerPrefs.GetInt("ArcadeLife");
	
	Power = PlayerPrefs.GetInt("Power");
	
	nivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
	
	// Keys are built from the course name: nivel 1 selects NivelName[1], and the loop reads that
	// course's per-stage Complete entries from index 1, leaving index 0 unloaded.
	StageNumber = PlayerPrefs.GetInt( ("ArcadeMode"+NivelName[nivel]+"BatalhaStage") );
	
											for (int r = 1; r < NormalStageNumberComplete.Length; r+=1)
											{
												NormalStageNumberComplete[r] = PlayerPrefs.GetInt(("ArcadeMode"+NivelName[nivel]+"BatalhaStage" + r + "Complete"));
											}
	yield return new WaitForSeconds(1)
	;control = true
	;Player = GameObject.FindGameObjectWithTag("Player")
	;}

	

	
	

	public virtual void FixedUpdate()
	{

		if (control)
{




	
	
		if(arcadeLife < 0)
			{
				arcadeLife = 0;
				PlayerPrefs.SetInt("ArcadeLife", arcadeLife);
			}
		
		inimigos=GameObject.FindGameObjectsWithTag("Enemy")
		;

		// call2 and call make each outcome coroutine start only once, though this check runs every
		// physics tick.
		if(call2 == 0 && Player == null)
		{
			StartCoroutine(FinishLosse());
		
			call2= 1 ;
		
		}


		if(call == 0 && inimigos.Length == 0)
		{
			
			StartCoroutine(Finish());
			
			call= 1 ;
		
		}








		
// Course 3 flashes for the drop to two enemies and again for the drop to one, while course 2
// flashes only for the drop to one; each tridowns entry keeps its flash to a single run.
if(nivel==3)
		{
			if( tridowns[3] ==0 &&inimigos.Length==2)
			{
				tridowns[3] =1 
				;StartCoroutine(EnemyDown())
				;}
			if( tridowns[2] ==0 &&inimigos.Length==1)
			{
				tridowns[2] =1 
				;StartCoroutine(EnemyDown());
			}
		}
		if(nivel==2)
		{
			if( tridowns[2] ==0 &&inimigos.Length==1)
			{
				tridowns[2] =1 
				;StartCoroutine(EnemyDown())
				;}
			}

	}
	}
		
	

	public virtual IEnumerator EnemyDown()
	{
		
		activeobjects[ 2].active= true;
			
		yield return new WaitForSeconds(1);
		activeobjects[ 2].active= false
		;
	}
	
	
	public virtual IEnumerator Finish()
	{
		
		if(!finish)
		{

			finish=true 
			;activeobjects[ 3].active= true
		
			;NormalStageNumberComplete[StageNumber] = 1
			;PlayerPrefs.SetInt(("ArcadeMode"+NivelName[nivel]+"BatalhaStage"+StageNumber+"Complete"), NormalStageNumberComplete[StageNumber])
			;PlayerPrefs.SetInt("PowerAdquired", 10 * nivel)
			;int newPower = Power + 10 * nivel
			;PlayerPrefs.SetInt("Power", newPower)
			;for (int m = 1; m < NormalStageNumberComplete.Length; m+=1)
			{
				if(NormalStageNumberComplete[m] == 1)
				AllMissionsComplete++;
			}
			yield return new WaitForSeconds(2)

			;
			// With no lives left, no scene is loaded here.
			if(arcadeLife > 0)
			{
				if(AllMissionsComplete == 10)
				Application.LoadLevel("ArcadeVictory");
				if(AllMissionsComplete != 10)
				Application.LoadLevel("ResultScreen");
			}
		}
	}
		
	
	public virtual IEnumerator FinishLosse()
	{
		
		if(!finish)
		{

			finish=true 
			;activeobjects[ 3].active= true
		
			;arcadeLife--
			;PlayerPrefs.SetInt("ArcadeLife", arcadeLife)
			;yield return new WaitForSeconds(2)

			;
			if(arcadeLife == 0)
			Application.LoadLevel("GameOver");
			if(arcadeLife > 0)
			Application.LoadLevel("ResultScreen")
			;
		}
	}

	
	public void Main()
	{
	}
}
