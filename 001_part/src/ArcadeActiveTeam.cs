/*
 * Reads the current level from Arcade, hides Team[1] through Team[maxStages[level]-1], and then
 * shows only Team[courseStage].
 */
using UnityEngine;
using UnityEngine.UI;

using System;


[System.Serializable]
public class ArcadeActiveTeam : MonoBehaviour
{
	
	public int arcadeCourseNivel;
	public int[] maxStages;
	
	public GameObject arcade;
	
	public int courseStage;
	
	public GameObject[] Team;
	
	public void Start ()
	{
		arcadeCourseNivel = arcade.GetComponent<Arcade>().arcadeCourseNivel;
	
		for(int i = 1; i < maxStages[arcadeCourseNivel]; i++)
		{
			Team[i].active = false;
			
		}
		
		Team[courseStage].active = true;
	}
	
}
