/*
 * Sets up an arcade screen: it starts at course 1, finds three enemy icons by name, and activates
 * the object for courseStage. Each physics step rerolls the enemy picks for the current level and
 * shows only the matching Course. The button methods step the level, wrapping it within
 * 1..MaxCourses.
 */
using UnityEngine;
using UnityEngine.UI;

using System;


[System.Serializable]
public class Arcade1 : MonoBehaviour
{	
	
	public int MaxCourses;
	public int arcadeCourseNivel;
	public String[] nivelnames;
	
	public GameObject[] Course;
	
	
	public int courseStage;
	
	
	public GameObject[] courserandomobj;
	
	public int inimigosnumbers;
	
	public int[] bossNumbers;
	
	public int[] enemyTeam;
	
	
	public Image[] enemyicon;
	public Sprite[] enemyImg;
	
	#region Start
	// Use this for initialization
	public void Start ()
	{
		arcadeCourseNivel = 1;
		
		// Slots 1 to 3 are used, so these arrays need at least four entries, and index 0 is left
		// untouched.
		for(int i = 1 ; i <= 3; i++)
		{
			enemyicon[i] = GameObject.Find("enemyicon" + i).GetComponent<Image>();
		}
		// Nothing is activated unless courseStage is between 0 and 9.
		for(int i = 0 ; i < 10; i++)
		{
			if(courseStage == i)
			{
				courserandomobj[courseStage].active = true;
			}
		}
		
	}
	#endregion
	
	#region FixedUpdate
	public void FixedUpdate ()
	{
		if(arcadeCourseNivel == 1)
		{
			for(int i = 1 ; i <= 3; i++)
			{
				// The integer Range excludes its upper bound, giving 0 to inimigosnumbers-1 as an
				// index into enemyImg. This rolls again every step.
				enemyTeam[i] = UnityEngine.Random.Range(0, inimigosnumbers);
				enemyicon[i].sprite = enemyImg[enemyTeam[i]];
			}
		}
		if(arcadeCourseNivel == 2)
		{
			enemyTeam[1] = UnityEngine.Random.Range(0, inimigosnumbers);
		}
		if(arcadeCourseNivel == 3)
		{
			enemyTeam[1] = UnityEngine.Random.Range(0, inimigosnumbers);
			enemyTeam[2] = UnityEngine.Random.Range(0, inimigosnumbers);
			enemyTeam[3] = UnityEngine.Random.Range(0, inimigosnumbers);
		}
		
		
		
		
		//Qual é a lista de Fases ativas
		for(var i = 1;i<= MaxCourses;i++)//Active Cursos
		{
			if(arcadeCourseNivel == i)
			{Course[i].active = true;
			}else{
				Course[i].active = false;
			}
			
			
		}
		if(arcadeCourseNivel > MaxCourses)
		{
			arcadeCourseNivel = 0;
		}
		if(arcadeCourseNivel < 0)
		{
			arcadeCourseNivel = MaxCourses;
		}
	}
	#endregion
	
	//Leva de uma Faze a Proxima
	public  void changecourseButtonIncreasse()
	{
		// With MaxCourses 3, increasing goes 2→3→1. Decreasing goes 1→3, and 0 stays 0.
		if(arcadeCourseNivel == MaxCourses)
		{
			arcadeCourseNivel = 1;
		}else{	
			if(arcadeCourseNivel < MaxCourses)
			{
				arcadeCourseNivel += 1;
			}
		}		
		
	}
	
	//Leva de uma Faze a Faze anterior			  
	public  void  changecourseButtonDecreasse ()
	{
		if(arcadeCourseNivel == 1)
		{
			arcadeCourseNivel = MaxCourses;
		}
		else
		{
			
			if(arcadeCourseNivel > 0)
			{
				arcadeCourseNivel -= 1;
			}
		}
	}
}
