/*
 * Shows the saved "Power" value from PlayerPrefs in powerUI, reread every physics step so outside
 * changes appear, and Play loads a scene by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;


[System.Serializable]
public class ShoppingUI : MonoBehaviour
{
	public int Power;
	
	public Text powerUI;
	
	public virtual void  FixedUpdate (){
		Power = PlayerPrefs.GetInt("Power");
		powerUI.text = Power.ToString();
	}
	
	 public virtual void  Play (int level){Application.LoadLevel(level);}
}
