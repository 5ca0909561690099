/*
 * Activates a random stage at index 1 to Length − 1, never 0 because Range excludes its int
 * maximum, and saves that index as StagePlatformSelect.
 */
using UnityEngine;
[System.Serializable]
public class RandomStage : MonoBehaviour {
	public  GameObject[] stages ;
	public  int rand ;
	public  virtual  void  Start (){
		rand = Random.Range(1, stages.Length );
		PlayerPrefs.SetInt("StagePlatformSelect", rand);
		stages[rand].active =  true ;
	}
}
