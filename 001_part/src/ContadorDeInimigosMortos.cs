/*
 * Shows the kill count read from PlayerPrefs and keeps a stored best.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ContadorDeInimigosMortos : MonoBehaviour
{
	
	public int inimigosmortos;
	public Text inimigosmortosUI;
	public int Maxinimigosmortos;
	
	// Use this for initialization
	void Start () {
		
		// Each scene load starts the count at zero, whatever was stored before.
		PlayerPrefs.SetInt("InimigosMortos", 0);
		
		Maxinimigosmortos = PlayerPrefs.GetInt("MaxInimigosMortos");
	}
	
	/// <summary>
	/// Polls the key on every physics step, so any code that writes "InimigosMortos" shows up here.
	/// </summary>
	void FixedUpdate () {
		
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		inimigosmortosUI.text = inimigosmortos.ToString("0");
		
		// The best is raised whenever the current count reaches it, and it is persisted right
		// away.
		if(inimigosmortos >= Maxinimigosmortos)
		{
			Maxinimigosmortos = inimigosmortos;
			PlayerPrefs.SetInt("MaxInimigosMortos", inimigosmortos);
		}
	}
}
