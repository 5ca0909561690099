/*
 * Activates the stage at the saved StagePlatformSelect index; if the key is absent, GetInt returns
 * 0, so stages[0] is activated.
 */
using UnityEngine;
[System.Serializable]
public class RandomStageGet : MonoBehaviour {
	public  int stagePlatformSelect ;
	public  GameObject[] stages ;
	public  virtual  void  Start (){
		stagePlatformSelect = PlayerPrefs.GetInt("StagePlatformSelect");
		stages[stagePlatformSelect].active =  true ;
	}
}
