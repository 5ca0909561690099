/*
 * Clears saved arcade progress on start. It zeroes the enemy and team choices and marks stages 0
 * to 19 incomplete for easy, normal and hard modes.
 */
using UnityEngine;
using UnityEngine.UI;

using System;


[System.Serializable]
public class ArcadeDeletePrefs : MonoBehaviour 
{
	public void Start ()
	{
		PlayerPrefs.SetInt("ArcadeEnemy",0);
		
		PlayerPrefs.SetInt("ArcadeTeam",0);
		
		//Estagios do modo arcade
		for(var i=0;i<20;i++)
		{
			//Modo Facil
			PlayerPrefs.SetInt("ArcadeModeEasyBatalhaStage" + i + "Complete",0);
			//Modo Medio
			PlayerPrefs.SetInt("ArcadeModeNormalBatalhaStage" + i + "Complete",0);
			//Modo Dificil
			PlayerPrefs.SetInt("ArcadeModeHardBatalhaStage" + i + "Complete",0);
		}
		
	}
}
