using UnityEngine;
using UnityEngine.UI;

using System;



[System.Serializable]
public class Arcade : MonoBehaviour
{
	
	public int MaxCourses;
	public int arcadeCourseNivel;
	public Text NivelTextUI;//Nivel Fase Atual
	public String[] nivelnames;
	
	public GameObject[] Course;
	
	
	/// <summary>
	/// If no level was ever saved, this starts at 0.
	/// </summary>
	public void Start ()
	{arcadeCourseNivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
		
		
	}
	
	public void FixedUpdate ()
	{
		// The level is saved on every physics step, so any change is kept at once.
		PlayerPrefs.SetInt("ArcadeCourseNivel",arcadeCourseNivel);//salva o nivel atual de batalha do Arcade
		
		NivelTextUI.text = nivelnames[arcadeCourseNivel];
		
		//Qual é a lista de Fases ativas
		for(var i = 1;i<= MaxCourses;i++)//Active Cursos
		{
			if(arcadeCourseNivel == i)
			{Course[i].active = true;
			}else{
				Course[i].active = false;
			}
			
			
		}
		//Volta pro começo caso atingida a ultima Fase
		if(arcadeCourseNivel > MaxCourses)
		{
			arcadeCourseNivel = 0;
		}
		if(arcadeCourseNivel < 0)
		{
			arcadeCourseNivel = MaxCourses;
		}
	}
	
	//Leva de uma Faze a Proxima
	public  void changecourseButtonIncreasse()
	{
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
		//Fase Anterior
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
