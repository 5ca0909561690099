/*
 * Shows the saved PowerAdquired, InimigosMortos and MaxInimigosMortos values and activates the
 * base object for the saved character index, with no form lookup; Play stores GoingToStage as 5
 * and loads the given scene.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class Result2 : MonoBehaviour {
	public  int PowerAdquired ;
	public  Text PowerAdquiredUI ;
	public  int inimigosmortos ;
	public  Text inimigosmortosUI ;
	public  int Maxinimigosmortos ;
	public  Text MaxinimigosmortosUI ;
	public  int playerselecionado ;
	public  GameObject[] playerselectObj ;
	public  virtual  void  Start (){
		PowerAdquired = PlayerPrefs.GetInt("PowerAdquired");
		PowerAdquiredUI.text = "+ " + PowerAdquired.ToString("0");
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		inimigosmortosUI.text = inimigosmortos.ToString("0");
		Maxinimigosmortos = PlayerPrefs.GetInt("MaxInimigosMortos");
		MaxinimigosmortosUI.text = Maxinimigosmortos.ToString("0");
		playerselecionado = PlayerPrefs.GetInt("PlayerSelecionado");
		// An absent PlayerSelecionado key reads as 0, which activates playerselectObj[0].
		playerselectObj[playerselecionado].active =  true ;
	}
	public  virtual  void  Play ( int  level  ){
		PlayerPrefs.SetInt("GoingToStage", 5);
		Application.LoadLevel(level);
	}
}
