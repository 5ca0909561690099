/*
 * Ends an arcade stage without tracking lives or power. After Start's one-second delay,
 * FixedUpdate flashes activeobjects[2] as enemies drop, and it starts Finish when all enemies are
 * gone or the Player is missing. Finish records stage completion only if the Player still exists,
 * then loads ResultScreen after two seconds in either case.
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
public class ArcadeFinish1 : MonoBehaviour
{


	public bool control;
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
	private int call;




	public virtual IEnumerator Start()
{
	nivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
	
	StageNumber = PlayerPrefs.GetInt( ("ArcadeMode"+NivelName[nivel]+"BatalhaStage") );
	
	yield return new WaitForSeconds(1)
	;control = true
	;Player = GameObject.FindGameObjectWithTag("Player")
	;}

	

	
	

	public virtual void FixedUpdate()
	{

		if (control)
{

		// This check has no call guard, unlike the enemy check below, so Finish is started on each
		// tick while the player is absent.
		if(control && Player == null)
		{
			StartCoroutine(Finish());

		}


	
	
		
		// These checks read the enemy list from the previous tick, because the list is refreshed
		// only further down.
		if( tridowns[3] ==0 &&inimigos.Length==2)
			{
				tridowns[3] =1 
				;StartCoroutine(EnemyDown())
				;}
		if( tridowns[2] ==0 &&inimigos.Length==1)
			{
				tridowns[2] =1 
				;StartCoroutine(EnemyDown())
				;}
		if( tridowns[1] ==0 &&inimigos.Length==2)
			{
				tridowns[1] =1 
				;StartCoroutine(EnemyDown())
				;}
		
		inimigos=GameObject.FindGameObjectsWithTag("Enemy")
		;

		
		if( call ==0 &&inimigos.Length==0)
			{
				StartCoroutine(Finish())
				;call =1 
				;}


	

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
		
	finish=true 
	;activeobjects[ 3].active= true
	;
		
	// Hides the canvas on desactiveobjects[2] while the two-second wait runs.
	desactiveobjects[ 2].GetComponent<Canvas>().enabled = false
	;if (Player != null)
	{
	// Completion is saved only for a win; a missing player skips straight to the wait.
	NormalStageNumberComplete[StageNumber] = 1
	;PlayerPrefs.SetInt(("ArcadeMode"+NivelName[nivel]+"BatalhaStage"+StageNumber+"Complete"), NormalStageNumberComplete[StageNumber])
	;PlayerPrefs.SetInt("PowerAdquired", 10 * nivel)
	;}

	;yield return new WaitForSeconds(2)

	;
	Application.LoadLevel("ResultScreen")
	;}

	
	public void Main()
	{
	}
}
