/*
 * Ends a survival run. Start reads the saved level and Power, waits one second, then arms control
 * and finds the player. When the player is gone, Finish rewards the saved kill count and loads
 * "ResultScreen2" after two seconds.
 */
using System.Collections;
using UnityEngine;

public class SurvivalFinish : MonoBehaviour
{
public bool control;
public int Power;
public GameObject Player;
public GameObject[] activeobjects;
public int inimigosmortos;
public int survivalNivel;

IEnumerator Start () {
survivalNivel = PlayerPrefs.GetInt("SurvivalNivel");

Power = PlayerPrefs.GetInt("Power");

yield return new WaitForSeconds(1);

control = true;

Player = GameObject.FindGameObjectWithTag("Player");

}

void FixedUpdate () {
// A destroyed player compares equal to null, which is what triggers the finish.
if(control == true && Player == null) 
	{
	StartCoroutine(Finish());
	}
}

IEnumerator Finish () {

if (survivalNivel == 0 || survivalNivel == 1) {
inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

activeobjects[0].active = true;


// Levels 0 and 1 pay 10 per kill. For example, 12 kills with Power 200 store 120 as acquired and
// 320 as the new Power.
PlayerPrefs.SetInt("PowerAdquired", 10*inimigosmortos);


var PowerAdquired = Power+(10*inimigosmortos);
PlayerPrefs.SetInt("Power", PowerAdquired);

yield return new WaitForSeconds(2);	
Application.LoadLevel("ResultScreen2");
}

if (survivalNivel == 2) {
inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");

activeobjects[0].active = true;


// Level 2 pays 15 per kill, so 12 kills earn 180. Other levels do nothing.
PlayerPrefs.SetInt("PowerAdquired", 15*inimigosmortos);


var PowerAdquired2 = Power+(15*inimigosmortos);
PlayerPrefs.SetInt("Power", PowerAdquired2);

yield return new WaitForSeconds(2);	
Application.LoadLevel("ResultScreen2");	
}


}
}
