/*
 * Steps the graphics quality level. Start reads Unity's quality names and the current level. The
 * two buttons move the level within 0–5 and apply it with expensive changes enabled, and Update
 * shows the level's name in Qualitytext.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
 

[System.Serializable]
public class SettingsControll : MonoBehaviour
{
	public int grafficslevel;
	public Text Qualitytext;
	public Text arrortext;
	public string [] qualitynames;
	
	public virtual void  Start (){
		qualitynames = QualitySettings.names;
		grafficslevel = QualitySettings.GetQualityLevel();
	}
	
	public virtual void  Update (){
		Qualitytext.text = qualitynames[grafficslevel];
		grafficslevel = Mathf.Clamp(grafficslevel,0,5);
	}
	
	public virtual void  GrafficsIncreaseButton (){
		if (grafficslevel < 5)
			grafficslevel ++;
		QualitySettings.SetQualityLevel(grafficslevel, true);
	}
	
	public virtual void  GrafficsDecreaseButton (){
		if (grafficslevel > 0)
			grafficslevel --;
		QualitySettings.SetQualityLevel(grafficslevel, true);
	}
}
